/*
 * On network instantiation, disables NetworkRigidbody on the locally owned copy and enables it on
 * remote copies, whose names get a "Remote" suffix.
 */
using UnityEngine;

[System.Serializable]
public class RigidAssign : MonoBehaviour 
{
	public virtual void OnNetworkInstantiate (NetworkMessageInfo msg)
    {
        if (networkView.isMine) 
        {
            NetworkRigidbody rigid = (NetworkRigidbody)GetComponent("NetworkRigidbody");
            rigid.enabled = false;
        } 
        else 
        {
        	name += "Remote";
            NetworkRigidbody rigid = (NetworkRigidbody)GetComponent("NetworkRigidbody");
            rigid.enabled = true;
        }
    }
}

/*
 * Turns this object to face target every frame.
 */
using UnityEngine;

[System.Serializable]
public class Target: MonoBehaviour {
	public Transform target;
	public virtual void  Update (){
		transform.LookAt(target);
	}
}

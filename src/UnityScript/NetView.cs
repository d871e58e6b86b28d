/*
 * The server's Start button sends a buffered StartGame RPC, which clears wing.locked on every
 * peer, including late joiners.
 */
using UnityEngine;

[System.Serializable]
public class NetView : MonoBehaviour
{
	[RPC]
	public virtual void StartGame ()
	{
		wing.locked = false;
	}

	public virtual void OnGUI ()
	{
		if (Network.isServer && wing.locked)
		{
			if (GUI.Button(new Rect(200,10,50,50), "Start")) networkView.RPC("StartGame", RPCMode.AllBuffered);
		}
	}
}

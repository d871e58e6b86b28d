/*
 * Network-instantiates the first PlayGame prefab at the start position indexed by NetPlay.Player
 * and tags it Player. This happens both on server start and on the OnNetworkLoadedLevel message.
 * When a player disconnects, their buffered RPCs and network objects are removed.
 */
using UnityEngine;

[System.Serializable]
public class Spawn : MonoBehaviour 
{
	public Transform[] PlayGame;
	public Transform[] PositionsStart;
	
	public virtual void OnNetworkLoadedLevel (){
		transform.position =  PositionsStart[NetPlay.Player].position;
		Transform thePlayer= (Transform)Network.Instantiate(PlayGame[0], transform.position, transform.rotation, 0);
		thePlayer.tag = "Player";
	}
	public virtual void OnServerInitialized ()
	{
		transform.position =  PositionsStart[NetPlay.Player].position;
		Transform thePlayer= (Transform)Network.Instantiate(PlayGame[0], transform.position, transform.rotation, 0);
		thePlayer.tag = "Player";
	}

	public virtual void OnPlayerDisconnected (NetworkPlayer player 
	) {
		Network.RemoveRPCs(player, 0);
		Network.DestroyPlayerObjects(player);
	}

}

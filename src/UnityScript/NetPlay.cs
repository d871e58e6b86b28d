/*
 * Runs a multiplayer lobby on Unity's legacy networking. While disconnected, the player picks a
 * slot, which is stored in the static Player. In Local mode the player connects to or hosts a game
 * at a typed LAN address; otherwise the screen lists hosts registered with the master server under
 * the "Stunt" type. Starting a server or joining one sends OnNetworkLoadedLevel to every
 * GameObject, so other scripts can spawn their players. Once connected, only a Disconnect button
 * is shown.
 */
using UnityEngine;

[System.Serializable]
public class NetPlay : MonoBehaviour 
{
	string ipServer = "203.0.113.10";
	string ipConnect = "192.168.1.100";
	int port = 23466;

	[System.NonSerialized]
	public static int Player;
	public bool Local;
	
	public virtual void  Start (){
		MasterServer.ipAddress = ipServer;
		MasterServer.port = port;
		Player = 1;
	}
	
	public virtual void Awake ()
	{
		MasterServer.ipAddress = ipServer;
		MasterServer.port = port;
		// Awake runs before Start, so this host list request uses the address and port set just
		// above.
		MasterServer.RequestHostList ("Stunt");
	}
	
	public virtual void OnGUI ()
	{
		if (Network.peerType == NetworkPeerType.Disconnected)
		{
			if (GUI.Button(new Rect(200,10,50,50), "1")) Player=0;
			if (GUI.Button(new Rect(250,10,50,50), "2")) Player=1;
			if (GUI.Button(new Rect(300,10,50,50), "3")) Player=2;
			if (Local)
			{	
				ipConnect = GUI.TextField( new Rect(360, 25, 150, 25), ipConnect, 20 );
				// Local mode connects and hosts on port 2300, not on the master-server port.
				if (GUI.Button(new Rect(550,10,50,50), "CONN")) Network.Connect( ipConnect, 2300 );
				if (GUI.Button(new Rect(700,10,100,50), "Local Server")) Network.InitializeServer( 2, 2300, false );
			}
			else
			{
				// Shows the hosts the master server has returned so far, one layout row per host.
				HostData[] data = MasterServer.PollHostList ();
				foreach (HostData element in data) 
				{
					GUILayout.BeginHorizontal ();
					string name = element.gameName + " " + element.connectedPlayers + " / " + element.playerLimit;
					GUILayout.Label (name);
					GUILayout.Space (5);
					string ip_address = "[";
					foreach (string host in element.ip)
					{
						ip_address = ip_address + host + ":" + element.port + " ";
					}
					ip_address = ip_address + "]";
					GUILayout.Label (ip_address);
					GUILayout.Space (5);
					GUILayout.Label (element.comment);
					GUILayout.Space (5);
					GUILayout.FlexibleSpace();
					if (GUILayout.Button("Connect")) 
					{
						Network.useNat = true;
						element.useNat=true;
						Network.Connect(element.guid);
					}
					GUILayout.EndHorizontal ();
				}
				if (GUI.Button(new Rect(10,50,100,30), "Start Server")) 
				{
					bool use_nat;
					use_nat = true;
					Network.InitializeServer( 2 , 23466 , use_nat );
					MasterServer.RegisterHost("Stunt", "Stunt Game", "For all");
					foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
						go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
				}
		    }
		}
		else 
		{
			if (GUI.Button(new Rect(10,0,100,50), "Disconnect")) Network.Disconnect(200);
		}
		
	}

	public virtual void OnConnectedToServer (){
		foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
	}
}

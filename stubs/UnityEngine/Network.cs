// Stand-in for the Unity engine: Unity's old networking, in-process with no traffic.
// Starting a server or connecting changes this peer's state and sends the usual messages;
// the master server's list holds the hosts registered in this process.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected, Server, Client }
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public struct NetworkPlayer { }
	public struct NetworkMessageInfo { }

	public class HostData
	{
		public string gameName, comment, guid;
		public int connectedPlayers, playerLimit, port;
		public string[] ip;
		public bool useNat;
	}

	public static class MasterServer
	{
		public static string ipAddress;
		public static int port;
		static string requested;
		static List<(string type, HostData host)> hosts = new List<(string, HostData)>();
		internal static void Reset() { hosts.Clear(); requested = null; }
		public static void RequestHostList(string gameTypeName) { requested = gameTypeName; }
		public static HostData[] PollHostList() { return hosts.Where(h => h.type == requested).Select(h => h.host).ToArray(); }
		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			hosts.Add((gameTypeName, new HostData { gameName = gameName, comment = comment, guid = "host" + hosts.Count, connectedPlayers = 1, playerLimit = Network.maxConnections, port = Network.port, ip = new[] { "127.0.0.1" } }));
		}
	}

	public class NetworkView : Behaviour
	{
		public bool isMine;
		/// <summary>Calls the [RPC] method on this view's object (every peer is this process).</summary>
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				var m = b.GetType().GetMethod(name);
				if (m != null && m.IsDefined(typeof(RPC), true)) m.Invoke(b, args);
			}
		}
	}

	public static class Network
	{
		public static NetworkPeerType peerType;
		public static bool useNat;
		internal static int maxConnections, port;
		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		internal static void Reset() { peerType = NetworkPeerType.Disconnected; MasterServer.Reset(); }
		static void Broadcast(string message)
		{
			foreach (var g in Engine.SceneObjects()) g.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
		public static void InitializeServer(int connections, int listenPort, bool useNat)
		{
			maxConnections = connections; port = listenPort; peerType = NetworkPeerType.Server;
			Broadcast("OnServerInitialized");
		}
		/// <summary>
		/// Connecting always succeeds at once here, ignores the address and port, and tells every
		/// scene object OnConnectedToServer; Unity connects over the network and may send
		/// OnFailedToConnect.
		/// </summary>
		public static void Connect(string ip, int remotePort) { peerType = NetworkPeerType.Client; Broadcast("OnConnectedToServer"); }
		public static void Connect(string guid) { Connect(guid, 0); }
		/// <summary>
		/// Disconnect only changes the peer type here and sends no OnDisconnectedFromServer, which
		/// Unity sends.
		/// </summary>
		public static void Disconnect(int timeout) { peerType = NetworkPeerType.Disconnected; }
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			var copy = Object.Instantiate(prefab, position, rotation);
			var go = copy as GameObject ?? ((Component)copy).gameObject;
			if (go.GetComponent<NetworkView>() is NetworkView view) view.isMine = true;
			go.SendMessage("OnNetworkInstantiate", new NetworkMessageInfo(), SendMessageOptions.DontRequireReceiver);
			return copy;
		}
		public static void Destroy(GameObject gameObject) { Object.Destroy(gameObject); }
		public static void RemoveRPCs(NetworkPlayer player, int group) { }
		public static void DestroyPlayerObjects(NetworkPlayer player) { }
	}
}

/*
 * Drives the "Multiplayer" lobby with typed clicks and checks three things: its GUI and network
 * peer state, the server's own spawned player, and a full network flight up to the crash. Each
 * test starts through Lobby, which makes a fresh run and sets Local on the scene's one NetPlay
 * before any click. Every later Play.More carries on from the state the previous command left, so
 * the order of clicks inside a test matters.
 */
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
	/// <summary>
	/// Single throws unless the loaded level holds exactly one NetPlay; Local must be set after the
	/// level loads but before the first click.
	/// </summary>
	static NetPlay Lobby(bool local)
	{
		Play.Fresh("Multiplayer");
		var lobby = GameObject.FindObjectsOfType(typeof(NetPlay)).Cast<NetPlay>().Single();
		lobby.Local = local;
		return lobby;
	}
	static Transform Player { get { return Play.Find("Player").transform; } }

	[Fact]
	public void LobbyPicksPlayerAndStartsOrJoinsGames()
	{
		Lobby(true);
		// Each x coordinate maps to a player index: 275 gives 1, 325 gives 2, 225 gives 0, so the
		// loop leaves player 0 selected.
		foreach (var (x, player) in new[] { (275, 1), (325, 2), (225, 0) })
		{
			Play.More("click " + x + " 35");
			Assert.Equal(player, NetPlay.Player);
		}
		Assert.Contains("TextField 360,25 150x25 \"192.168.1.100\"", Play.Screen);
		Play.More("click 575 35");
		Assert.Equal(NetworkPeerType.Client, Network.peerType);
		Assert.Contains("Button 10,0 100x50 \"Disconnect\"", Play.Screen);
		// The first click lands inside the Disconnect button at 10,0 100x50, which returns to the
		// lobby so the click at 750 can start a server.
		Play.More("click 60 10", "click 750 35");
		Assert.True(Network.isServer);

		Lobby(false);
		Play.More("click 60 65");
		Assert.True(Network.isServer);
		// The screen is read after a 0.1 second wait, once the peer is disconnected, and it lists
		// the game the server registered before disconnecting.
		Play.More("click 60 10", "wait 0.1");
		string list = Play.Screen;
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Assert.Contains("Label 0,0 122x20 \"Stunt Game 1 / 2\"", list);
		Assert.Contains("\"[127.0.0.1:23466 ]\"", list);
		Assert.Contains("\"For all\"", list);
		Play.More("click 370 10");
		Assert.Equal(NetworkPeerType.Client, Network.peerType);
		Assert.NotNull(Play.Find("Player"));
	}

	[Fact]
	public void ServerSpawnsOwnPlayerAndStartUnlocksWings()
	{
		Lobby(true);
		Play.More("click 325 35", "click 750 35");
		Assert.Equal(new Vector3(40, 200, 0), Player.position);
		Assert.Equal("NetPlayer(Clone)", Player.name);
		// The server's own player has its NetworkRigidbody disabled; the next wait shows its
		// position stays at 40,200,0 until Start is pressed.
		Assert.False(((NetworkRigidbody)Player.GetComponent("NetworkRigidbody")).enabled);
		Assert.True(Player.networkView.isMine);
		Play.More("wait 1");
		Assert.Equal(new Vector3(40, 200, 0), Player.position);
		Assert.Contains("Button 200,10 50x50 \"Start\"", Play.Screen);
		// The click at 225,35 falls inside the Start button at 200,10 50x50.
		Play.More("click 225 35");
		Assert.False(wing.locked);
	}

	[Fact]
	public void NetworkFlightFlipsCrashesAndTheTestPlayer()
	{
		Lobby(true);
		string output = Play.More("click 750 35", "click 225 35", "wait 1");
		Assert.True(Player.position.z > 30);
		Assert.True(Player.position.y < 180);
		var character = Player.GetChild(0).animation;
		Play.More("key down", "key down");
		Assert.Equal("BackFlipP", character.clip);
		Play.More("axis Horizontal 1", "wait 0.2", "axis Horizontal 0");
		Assert.NotEqual(0, Player.right.y, 2);
		var part = GameObject.FindObjectsOfType(typeof(wingCollider)).Cast<wingCollider>().Single();
		// Output is added to so the printed crash position can be checked after the seven second
		// flight.
		output += Play.More("wait 7");
		Assert.Contains("(503.0, 68.8, 40.8)", output);
		Assert.Null(part.transform.parent);
		Assert.Same(part.transform, part.CameraEffect.target);
		Assert.Equal(0, Play.Count("WingTest"));
		Assert.Equal(0, Play.Count("NetPlayer(Clone)"));
		Assert.Equal("NetBody(Clone)", Play.Find("Player").name);
		Assert.Contains("level Game", Play.More("click 512 10"));
	}
}

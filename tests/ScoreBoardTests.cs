/*
 * Checks the online score board against a local ScoresServer that the game reaches through the
 * default HTTP proxy. A seeded score of 500 shows on the map, a better jump replaces it, and a
 * worse one leaves the better score in place.
 */
using System.Net;
using UnityEngine;
using Xunit;

public class ScoreBoardTests
{
	[Fact]
	public void BoardIsReadAtStartAndKeepsTheBetterScore()
	{
		// With no server behind the proxy yet, the first fresh run prints the error.
		Assert.Contains("Error submitting data...", Play.Fresh("logo", "wait 3.1"));
		Assert.Equal("name", Engine.LevelName);
		var server = new ScoresServer(0);
		var serving = server.Serve();
		var system = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		try
		{
			Play.NewPrefs();
			GameControl.userName = "Zed";
			Play.Run("logo");
			var keeper = Play.Keeper;
			// Seeds the board with a coded 500 for JP1 before the map reads it.
			keeper.StartCoroutine(keeper.InternetScoresSave("JP1", MyGame.write("500")));
			string map = Play.Map(1, "wait 0.1");
			Assert.DoesNotContain("Error submitting data...", map);
			Assert.Contains("Label 48,428 700x60 \"500\"", map);
			Assert.Contains("Label 48,470 700x60 \"by Zed\"", map);

			GameControl.userName = "Ana";
			string jump = Play.More("key return", "wait 5", "key space", "wait 40");
			Assert.Contains("New best score", jump);
			string best = GameController.pIDTX;
			Play.More("wait 3.1");
			Assert.Equal(best, Play.Keeper.JumpPoints[0].idcode);
			Assert.Equal("Ana", MyGame.read(Play.Keeper.JPNames[0]));

			GameControl.userName = "Bob";
			// The local best is cleared, so after Bob's weaker jump the board's value, not local
			// data, must bring Ana's score back.
			Play.Keeper.JumpPoints[0].idcode = "0";
			Assert.Contains("Score kept", Play.More("key escape", "key space", "wait 50"));
			Play.More("wait 3.1");
			Assert.Equal(best, Play.Keeper.JumpPoints[0].idcode);
			Assert.Equal("Ana", MyGame.read(Play.Keeper.JPNames[0]));
		}
		finally
		{
			// The system proxy is restored even when an assertion fails, because later tests share
			// this static.
			HttpClient.DefaultProxy = system;
			server.Stop();
		}
	}
}

/*
 * Plays jumps from the Game level and checks flight, scoring, rings, the parachute, crashes,
 * water, pause and scenery. Each test starts a run with Play.Map and feeds further commands with
 * Play.More: keys, clicks, axes and waits in game seconds. It then reads objects in the scene, the
 * static counters of GameController and the text the frames printed. Expected positions and times
 * follow example/Game.cs: a jump from point 0 starts at (0, 400, 0) and, unsteered, moves by (0,
 * -30, 50) each second.
 */
using UnityEngine;
using Xunit;

public class JumpTests
{
	/// <summary>
	/// MyGame.read turns the stored pIDTX back into the number that is parsed.
	/// </summary>
	static int Score { get { return int.Parse(MyGame.read(GameController.pIDTX)); } }
	static Transform Player { get { return Play.Find("Player").transform; } }

	[Fact]
	public void FlightScoresCloseCanyonPassesAndTheCameraFollows()
	{
		Play.Map(0, "key return", "wait 1");
		// After one second the flight is at (0, 370, 50); the ranges allow 5 units either way.
		Assert.InRange(Player.position.z, 45, 55);
		Assert.InRange(Player.position.y, 365, 375);
		// Six more seconds bring the flyer to z = 350, inside the canyon gap that runs from z =
		// 100 to 400.
		string canyon = Play.More("wait 6");
		Assert.True(GameController.multi >= 5);
		Assert.Contains("Texture tex0 195,75", canyon);
		Assert.Contains("Texture Textures3 170,50 50x50", canyon);
		string hud = Play.More("wait 0.02");
		int multi = GameController.multi, before = Score;
		Assert.True(before > 0);
		Assert.Contains("Label 96,31 100x40 \"" + before + "\"", hud);
		Play.More("wait 5");
		Assert.Equal(0, GameController.multi);
		// Once the multiplier drops back to 0, the score has risen by at least 100 multi², the
		// ptsArray value for that multiplier.
		Assert.True(Score >= before + 100 * multi * multi);
		Assert.Equal(0, Play.Count("Trick0(Clone)"));
		var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Assert.InRange((camera.position - Player.position).magnitude, 5, 15);
	}

	[Fact]
	public void AxesSteerAndTricksAddPointsASecondLater()
	{
		Play.Map(0, "click 940 380", "key return", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0");
		// Steering tilts the player, so its right axis leaves the horizontal plane.
		Assert.NotEqual(0, Player.right.y, 2);
		var character = Player.GetChild(0).animation;
		Play.More("hold left shift", "key down", "release left shift");
		Assert.Equal("BackFlipP", character.clip);
		int before = Score;
		Play.More("wait 1");
		Assert.InRange(Score - before, 1000, 1100);
		Play.More("wait 1", "axis Vertical -1", "hold Jump", "release Jump", "axis Vertical 0");
		Assert.Equal("backC", character.clip);
		before = Score;
		Play.More("wait 1");
		Assert.InRange(Score - before, 500, 600);
	}

	[Fact]
	public void RingsShowTheEffectCountAndGo()
	{
		// Ring 0 of path 0 sits at Flight(1.5), z = 75; at 1.6 s the flyer is at z = 80.
		Play.Map(0, "key return", "wait 1.6");
		var effect = GameObject.FindObjectsOfType(typeof(RingAutoDestroy)).Single();
		Assert.Equal(0, GameController.rings);
		Play.More("wait 0.8");
		Assert.Equal(1, GameController.rings);
		// Path 0 holds Rings(0) = 4, so three are left after one is cleared.
		Assert.Equal(3, Play.Count("Ring"));
		Play.More("wait 0.3");
		Assert.False(effect);
	}

	[Fact]
	public void ParachuteLandsAndRingResultsAskForMore()
	{
		Play.Map(0, "key return", "key space", "wait 1");
		var canopy = Player.GetChild(1).GetChild(0);
		Assert.True(canopy.renderer.enabled);
		Assert.True(Player.GetChild(1).localScale.x > 0.5f);
		string results = Play.More("wait 3", "wait 45");
		Assert.InRange(((WingSingle)Player.GetComponent("WingSingle")).speed, 0.18f, 0.21f);
		Assert.True(Player.GetChild(1).GetChild(3).position.y < 1);
		// One ring cleared of path 0's four.
		Assert.Contains("Box 162,698 700x100 \"1/4\"", results);
		Assert.Contains("You need at least 2 rings to award \\n the bronze trophy!", results);
		Assert.Equal(1, Play.Keeper.JumpPoints[0].ringPaths[0].ringCleared);
		Play.More("key escape");
		Assert.Equal("Game", Engine.LevelName);
		Assert.Equal("Male(Clone)", Play.Find("Player").name);
		// Escape reloads the Game level, with a new player back near y = 400.
		Assert.True(Player.position.y > 390);
	}

	[Fact]
	public void ScoreResultsShowNewBestOrTheHolder()
	{
		string best = Play.Map(1, "key return", "wait 5", "key space", "wait 40");
		Assert.Contains("Box 157,179 700x100 \"Your Score: " + Score + "\"", best);
		Assert.Contains("Texture trophyTex4 177,299 670x170", best);
		Assert.Equal(GameController.pIDTX, Play.Keeper.JumpPoints[0].idcode);
		Play.Keeper.JumpPoints[0].idcode = MyGame.write("999999");
		Play.Keeper.JPNames[0] = MyGame.write("Zed");
		Assert.Contains("Best score: 999999\\n by Zed", Play.More("key escape", "wait 5", "key space", "wait 40"));
		Play.More("key return");
		Assert.True(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraControl>().enabled);
		Assert.Null(Play.Find("Player"));
	}

	[Fact]
	public void CrashLeavesABodyAndTheCrashMenu()
	{
		// Each crash-menu row is paired with the level it must load. Only the first row leaves a
		// new player in the scene.
		foreach (var (y, level, restarted) in new[] { (380, "Game", true), (410, "Game", false), (450, "Selection", false), (490, "MainMenu", false) })
		{
			// With no steering the flyer reaches the ground at y = 0 after 400 / 30 ≈ 13.3 s.
			Play.Map(0, "key return", "wait 13.5");
			var body = Play.Find("Player");
			Assert.Equal("Body(Clone)", body.name);
			Assert.Same(body.transform, GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>().target);
			Assert.Equal("0", GameController.pIDTX);
			Play.More("wait 0.6");
			Assert.Null(Play.Find("ScreenHUD"));
			Assert.Null(Play.Find("ScreenMenu"));
			Play.More("wait 1");
			Assert.NotNull(Play.Find("ScreenMenu"));
			Play.More("click 200 " + y);
			Assert.Equal(level, Engine.LevelName);
			Assert.Equal(restarted, level == "Game" && Play.Find("Player") != null);
		}
	}

	[Fact]
	public void WaterMakesASplashThatStopsAndGoes()
	{
		// The water's top at y = 10 is reached after 390 / 30 = 13 s.
		Play.Map(0, "click 940 380", "click 940 380", "key return", "wait 13.5");
		var splash = GameObject.FindObjectsOfType(typeof(WaterDead)).Cast<WaterDead>().First();
		Assert.True(splash.particleEmitter.emit);
		Assert.Equal("JustLook", Play.Find("JustLook").tag);
		Play.More("wait 2");
		Assert.False(splash.particleEmitter.emit);
		Play.More("wait 10");
		Assert.Equal(0, Play.Count("Splash(Clone)"));
	}

	[Fact]
	public void PauseStopsTimeAndOffersItsOptions()
	{
		Play.Map(0, "key return", "wait 1", "key escape");
		var position = Player.position;
		Play.More("wait 1");
		// With timeScale at 0, Engine.Frame skips physics, so the player stays where it was.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(position, Player.position);
		Assert.True(Player.audio.mute);
		Play.More("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Player.audio.mute);
		Assert.Null(Play.Find("ScreenMenu"));
		foreach (var (y, level) in new[] { (340, "Game"), (380, "Game"), (410, "Game"), (450, "Selection"), (490, "MainMenu") })
		{
			int loads = Engine.Loads;
			Play.Map(0, "key return", "wait 1", "key escape", "click 200 " + y, "wait 0.3");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(level, Engine.LevelName);
			Assert.Null(Play.Find("ScreenMenu"));
			// Only rows 340 and 380 leave a player in the scene.
			Assert.Equal(y != 410 && y != 450 && y != 490, Play.Find("Player") != null);
			Assert.False(y < 400 && Player.audio.mute);
		}
	}

	[Fact]
	public void SceneryMoves()
	{
		Play.Map(0, "wait 1");
		var fall = GameObject.FindObjectsOfType(typeof(WaterFall)).Cast<WaterFall>().Single();
		// The waterfall texture scrolls 0.5 per game second; the range allows a small lag.
		Assert.InRange(fall.renderer.material.offsets["_MainTex"].y, Time.time * 0.5f - 0.02f, Time.time * 0.5f);
		Assert.NotEqual(0, Play.Find("Trophy").transform.eulerAngles.y);
		var plane = GameObject.FindObjectsOfType(typeof(Target)).Cast<Target>().Single();
		Assert.NotEqual(0, plane.transform.GetChild(0).eulerAngles.z);
		Assert.True(Vector3.Dot(plane.transform.forward, (plane.target.position - plane.transform.position).normalized) > 0.99f);
		var ambience = GameObject.FindObjectsOfType(typeof(SOUNDRAM)).Cast<SOUNDRAM>().Single();
		Assert.Contains(ambience.audio.clip.name, new[] { "Music0", "Music1" });
	}
}

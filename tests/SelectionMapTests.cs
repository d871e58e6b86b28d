/*
 * Drives the selection screen and the jump point map through Play commands, covering model and
 * colour choice, every way out, the music swap, the wrap-around over 15 jump points, the ring and
 * score mode panels, starting a jump, and progress kept by Run but cleared by Fresh. Each scenario
 * starts again through ToSelection or Play.Map, because the earlier steps change shared static
 * state.
 */
using UnityEngine;
using Xunit;

public class SelectionMapTests
{
	/// <summary>
	/// The same clicks Play.Map uses for ring mode, stopping at the selection screen.
	/// </summary>
	static string ToSelection() { return Play.Fresh("logo", "wait 3.1", "click 512 300", "click 200 340"); }

	[Fact]
	public void SelectionPicksModelColoursAndLeaves()
	{
		ToSelection();
		var suit = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Selections>();
		var models = suit.models;
		Play.More("click 200 95");
		// Picking Female lowers the models to y -30; Horizontal 1 switches back to Male and raises
		// them to 0.
		Assert.Equal(-30, models.position.y);
		Assert.Equal("Female", Selections.modelSelected.name);
		Play.More("axis Horizontal 1", "axis Horizontal 0");
		Assert.Equal("Male", Selections.modelSelected.name);
		Assert.Equal(0, models.position.y);
		Play.More("wait 0.5", "click 200 95", "axis Horizontal -1", "axis Horizontal 0");
		Assert.Equal("Male", Selections.modelSelected.name);
		Play.More("click 90 172", "click 90 242", "click 90 312");
		Assert.Equal(0.084f, suit.blusa.color.r);
		Assert.Equal(0.537f, suit.Para1.color.g);
		Assert.Equal(0.100f, suit.faixasM.color.b);
		Assert.Equal(0.084f, suit.visor.color.r);
		// FireClick also sets Fire1, and this test shows the click stays on Selection and sets
		// blusa red to 0.649.
		Play.FireClick(30, 172);
		Assert.Equal("Selection", Engine.LevelName);
		Assert.Equal(0.649f, suit.blusa.color.r);
		Assert.Equal("intro", Play.Get<AudioSource>("pointsControl").clip.name);
		// Each way out starts from a new ToSelection, so Enter, Fire3 and the right button reach
		// Game while Escape, Fire1 and the left button reach MainMenu.
		foreach (var (leave, level) in new[] { ("click 964 743", "Game"), ("button Fire3", "Game"), ("key return", "Game"), ("click 824 743", "MainMenu"), ("button Fire1", "MainMenu"), ("key escape", "MainMenu") })
		{
			ToSelection();
			Play.More(leave);
			Assert.Equal(level, Engine.LevelName);
		}
	}

	[Fact]
	public void SelectionChangesMusicUnlessIntro()
	{
		ToSelection();
		var music = Play.Get<AudioSource>("pointsControl");
		music.clip = new AudioClip { name = "Musics0" };
		Play.More("key escape", "click 200 340");
		Assert.Equal("menu", music.clip.name);
	}

	[Fact]
	public void MapCyclesPointsWithWrapAround()
	{
		Play.Map(0);
		// Stepping left from point 0 wraps to index 14, shown as "Jump Point 15"; stepping right
		// from 14 wraps to 0.
		string left = Play.More("click 530 380");
		Assert.Equal(14, CameraControl.next);
		Assert.Contains("Label 34,321 300x50 \"Jump Point 15\"", left);
		Assert.Contains("Texture yellowDot 301,95 20x20", left);
		Play.More("click 940 380");
		Assert.Equal(0, CameraControl.next);
		Play.More("wait 0.5", "axis Horizontal -1", "axis Horizontal 0");
		Assert.Equal(14, CameraControl.next);
		// Two right steps go 14, 0, 1; the eight second wait lets the camera settle near x 1000.
		Play.More("wait 0.5", "axis Horizontal 1", "axis Horizontal 0", "wait 0.5", "axis Horizontal 1", "axis Horizontal 0", "wait 8");
		Assert.Equal(1, CameraControl.next);
		var camera = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
		Assert.InRange(camera.x, 990, 1010);
		Play.FireClick(940, 380);
		Assert.Equal("Game", Engine.LevelName);
		Assert.Equal(2, CameraControl.next);
		Play.More("key escape");
		Assert.Equal("Selection", Engine.LevelName);
	}

	[Fact]
	public void RingModeShowsPathsRingsAndTrophy()
	{
		string map = Play.Map(0, "click 940 380");
		Assert.Contains("Button 45,404 80x20 \"Path 3    >>\"", map);
		var path = Play.Keeper.JumpPoints[1].ringPaths[2];
		// With eight rings, 4 to 8 cleared give trophies 0 to 4, so 6/8 shows Trophys2; clicking
		// the Path button at 45,404 redraws the panel.
		foreach (var (cleared, trophy) in new[] { (4, 0), (5, 1), (6, 2), (7, 3), (8, 4) })
		{
			path.ringCleared = cleared;
			string shown = Play.More("click 80 414");
			Assert.Contains("Label 219,386 300x50 \"" + cleared + "/8\"", shown);
			Assert.Contains("Texture Trophys" + trophy + " 230,430 80x119", shown);
		}
		// Index 10 is a score-only point, so Enter in ring mode shows the message and spawns no
		// Player.
		CameraControl.next = 10;
		Assert.Contains("This Jump Point is only \\navailable in Score Mode", Play.More("key return", "wait 0.1"));
		Assert.Null(Play.Find("Player"));
	}

	[Fact]
	public void ScoreModeShowsBestAndHolder()
	{
		Play.Map(1);
		// Score and name are stored coded; the map shows them decoded.
		Play.Keeper.JumpPoints[0].idcode = MyGame.write("1234");
		Play.Keeper.JPNames[0] = MyGame.write("Zed");
		string map = Play.More("wait 0.1");
		Assert.Contains("Label 48,428 700x60 \"1234\"", map);
		Assert.Contains("Label 48,470 700x60 \"by Zed\"", map);
	}

	[Fact]
	public void EnterStartsTheJump()
	{
		Play.Map(0, "click 80 394", "key return", "wait 0.1");
		var camera = GameObject.FindGameObjectWithTag("MainCamera");
		Assert.Equal(6, Play.Count("Ring"));
		Assert.Equal("Male(Clone)", Play.Find("Player").name);
		Assert.NotNull(Play.Find("ScreenHUD"));
		Assert.True(camera.GetComponent<SmoothFollow>().enabled);
		Assert.False(camera.GetComponent<CameraControl>().enabled);
	}

	[Fact]
	public void ProgressIsKeptAcrossRuns()
	{
		// The ring jump clears 3 rings; Run keeps that and the score, while Fresh resets them to 0
		// and "0".
		Play.Map(0, "key return", "wait 2", "key space", "wait 40");
		var point = Play.Keeper.JumpPoints[0];
		Assert.Equal(3, point.ringPaths[0].ringCleared);
		string score = point.idcode;
		Play.Run("logo");
		Assert.Equal(3, Play.Keeper.JumpPoints[0].ringPaths[0].ringCleared);
		Assert.Equal(score, Play.Keeper.JumpPoints[0].idcode);
		Play.Fresh("logo");
		Assert.Equal(0, Play.Keeper.JumpPoints[0].ringPaths[0].ringCleared);
		Assert.Equal("0", Play.Keeper.JumpPoints[0].idcode);
	}
}

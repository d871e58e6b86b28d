/*
 * Drives the menus from the login and logo levels through Play. Each test checks what the GUI
 * drew, which level is loaded and the shared static settings. Drawn items appear in the output as
 * kind, position, size and text, so the assertions name exact rectangles on the fixed 1024 by 768
 * screen.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LoginRefusesEveryAccount()
	{
		string empty = Play.Fresh(null, "click 500 434");
		Assert.Contains("Wrong password or username try again.", empty);
		string typed = Play.Run(null, "click 500 364", "type admin", "click 500 398", "type admin", "click 500 434", "wait 1");
		// Five asterisks stand for the five typed characters of the password.
		Assert.Contains("PasswordField 456,388 100x20 \"*****\"", typed);
		Assert.Contains("Wrong password or username try again.", typed);
		Assert.DoesNotContain("level logo", typed);
	}

	[Fact]
	public void IntroShowsLogoThenNameAndKeeperOutlivesLoads()
	{
		string output = Play.Fresh("logo", "wait 2.9", "show", "wait 0.2");
		// Lines about a failed score submission are dropped, so the logo drawing and the name
		// level appear as neighbours.
		Assert.Contains("Texture logo 0,0 1024x768\nlevel name", output.Replace("Error submitting data...\n", ""));
		var keeper = Play.Find("pointsControl");
		Assert.Equal("intro", keeper.GetComponent<AudioSource>().clip.name);
		Play.More("click 512 300", "wait 0.1");
		Assert.Same(keeper, Play.Find("pointsControl"));
	}

	[Fact]
	public void NameIsCleanedSavedAndDefaultsToNoname()
	{
		Play.NewPrefs();
		// Characters that are not letters or digits are dropped, so "Ana_Li! 7" becomes "AnaLi7".
		string first = Play.Run("logo", "wait 3.1", "click 512 250", "type Ana_Li! 7", "wait 0.1", "click 512 300");
		Assert.Contains("TextField 462,240 100x20 \"Noname\"", first);
		Assert.Contains("level MainMenu", first);
		Assert.Equal("AnaLi7", GameControl.userName);
		Assert.Equal("AnaLi7", PlayerPrefs.GetString("PlayerName"));
		// The field shows the saved name, yet an empty entry makes the user Noname.
		string second = Play.Run("logo", "wait 3.1", "click 512 250", "type ", "click 512 300");
		Assert.Contains("TextField 462,240 100x20 \"AnaLi7\"", second);
		Assert.Equal("Noname", GameControl.userName);
	}

	/// <summary>
	/// Waits past the logo and clicks through the name screen to reach the main menu.
	/// </summary>
	static string Menu(params string[] commands) { return Play.Fresh("logo", new[] { "wait 3.1", "click 512 300" }.Concat(commands).ToArray()); }

	/// <summary>
	/// Main menu rows by y: the first two load Selection with GameType 0 or 1, and the others load
	/// their own level.
	/// </summary>
	[Theory]
	[InlineData(340, "Selection", 0)]
	[InlineData(380, "Selection", 1)]
	[InlineData(410, "instructions", -1)]
	[InlineData(450, "options", -1)]
	[InlineData(490, "credits", -1)]
	public void MainMenuOptionsLoadTheirLevels(int y, string level, int gameType)
	{
		string output = Menu("move 200 " + y, "click 200 " + y, "wait 0.1");
		Assert.Contains("level " + level, output);
		Assert.Equal(level, Engine.LevelName);
		if (gameType >= 0) Assert.Equal(gameType, Play.Get<GameControl>("pointsControl").GameType);
	}

	[Fact]
	public void MainMenuStripFollowsMouseAndCameraCyclesClips()
	{
		string output = Menu("move 200 340", "move 200 490", "wait 0.1");
		// The menu strip's x follows the hovered row: -79 at y 340 and -819 at y 490.
		Assert.Contains("Texture Menu -79,314 1110x192", output);
		Assert.Contains("Texture Menu -819,314 1110x192", output);
		var ani = Play.Find("MainCamera").GetComponent<Animation>();
		// The camera plays ANI, switches to ANI2 about 4 s in, and returns to ANI about 12 s after
		// that.
		Assert.Equal("ANI", ani.clip);
		Play.More("wait 4.1");
		Assert.Equal("ANI2", ani.clip);
		Play.More("wait 12.1");
		Assert.Equal("ANI", ani.clip);
		Assert.Contains("level login", Play.Run("MainMenu"));
	}

	[Fact]
	public void InstructionsAndCreditsGoBack()
	{
		Menu();
		foreach (int y in new[] { 410, 490 })
		{
			Play.More("click 200 " + y);
			Assert.Contains("Button 904,733 100x25 \"Back\"", Play.More("show"));
			Play.More("click 954 743");
			Assert.Equal("MainMenu", Engine.LevelName);
		}
	}

	[Fact]
	public void OptionsMuteMusicAndFlipSfx()
	{
		Menu("click 200 450", "wait 0.1");
		var music = Play.Get<AudioSource>("pointsControl");
		var own = GameObject.FindObjectsOfType(typeof(MenusBack)).Cast<MenusBack>().Single().audio;
		bool sfx = GameControl.Sfx;
		// The row at y 140 toggles the music, and the row at y 224 toggles the sound effects.
		string output = Play.More("click 100 140", "click 100 224", "wait 0.1");
		Assert.True(music.mute);
		Assert.Equal(!sfx, GameControl.Sfx);
		Assert.Equal(GameControl.Sfx, own.mute);
		Assert.Contains("Button 45,130 110x25 onOff1", output);
		Assert.Contains("Button 45,214 110x25 onOff" + (GameControl.Sfx ? 1 : 0), output);
		Play.More("click 100 140", "click 100 224");
		Assert.False(music.mute);
		Assert.Equal(sfx, GameControl.Sfx);
		Assert.Contains("level MainMenu", Play.More("click 974 693"));
	}
}

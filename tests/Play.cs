using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example as a player would: a start level and typed commands; returns what it printed.</summary>
public static class Play
{
	/// <summary>
	/// A fresh temp file for each call keeps saved names and scores from leaking between runs.
	/// </summary>
	public static string NewPrefs() { PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "dareup-" + Guid.NewGuid() + ".txt"); return PlayerPrefs.path; }

	public static string Run(string level, params string[] commands)
	{
		var output = new StringWriter();
		Host.Run(level, new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	/// <summary>Goes on from where the last run stopped.</summary>
	public static string More(params string[] commands)
	{
		var output = new StringWriter();
		Host.Commands(new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	/// <summary>Keeps the same prefs file: the next run is the program started again.</summary>
	public static string Fresh(string level, params string[] commands)
	{
		NewPrefs();
		// Engine.Start resets only engine state, so the game's statics are reset here by hand.
		CameraControl.next = CameraControl.PathSelected = 0;
		GameControl.Sfx = false;
		wing.locked = true;
		return Run(level, commands);
	}

	/// <summary>From the logo to the jump point map, in ring mode (0) or score mode (1), as the given model.</summary>
	public static string Map(int gameType, params string[] commands)
	{
		// As MainMenuOptionsLoadTheirLevels shows, y 340 loads Selection in game type 0 and y 380
		// in type 1.
		return Fresh("logo", new[] { "wait 3.1", "click 512 300", "click 200 " + (gameType == 0 ? 340 : 380), "key return" }.Concat(commands).ToArray());
	}

	/// <summary>A left click as Unity's default input manager reports it: Fire1 goes down and up with mouse button 0.</summary>
	public static void FireClick(float x, float y)
	{
		More("move " + x + " " + y);
		// Fire1 is set first, so it is already held when the mouse 0 command runs.
		Input.Set("Fire1", true); More("hold mouse 0");
		Input.Set("Fire1", false); More("release mouse 0");
	}

	public static string Screen { get { return string.Join("\n", GUI.screen); } }
	public static GameControl Keeper { get { return Get<GameControl>("pointsControl"); } }
	/// <summary>
	/// Copies are counted under their "(Clone)" names.
	/// </summary>
	public static int Count(string name) { return GameObject.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == name); }

	public static GameObject Find(string tag) { return GameObject.FindGameObjectWithTag(tag); }
	/// <summary>
	/// A tag that nothing carries makes Find give null, and this throws.
	/// </summary>
	public static T Get<T>(string tag) where T : Component { return (T)Find(tag).GetComponent(typeof(T).Name); }
}

// The host's part: starts the game at a level, turns typed commands into input, runs the frames, prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The last screen printed, so that Print writes the screen again only when it changes.
	/// </summary>
	static string screen;
	/// <summary>
	/// The Engine.Loads count last seen, so that each new level load is reported once.
	/// </summary>
	static int loads;

	public static void Main(string[] args)
	{
		// The first argument names the start level; with no argument the game starts at level 0.
		Run(args.Length > 0 ? args[0] : null, Console.In, Console.Out);
	}

	/// <summary>Starts at level 0, or at the named level, and runs the commands, one a line.</summary>
	public static void Run(string start, TextReader input, TextWriter output)
	{
		Start(start, output);
		Commands(input, output);
	}

	public static void Start(string start, TextWriter output)
	{
		Levels.Register();
		screen = null;
		loads = 0;
		// A start that parses as a number selects a level by index, and anything else selects it
		// by name: "2" gives 2, while "Game" stays "Game".
		Engine.Start(start == null ? (object)0 : int.TryParse(start, out int n) ? n : start);
		var lines = new List<string>();
		Frames(1, lines);
		Print(lines, output, false);
	}

	public static void Commands(TextReader input, TextWriter output)
	{
		var lines = new List<string>();
		for (string line; (line = input.ReadLine()) != null;)
		{
			lines.Clear();
			Print(lines, output, Execute(line.Trim(), lines));
		}
	}

	static bool Execute(string line, List<string> lines)
	{
		// Splits off the command word from the rest: "click 10 20" gives "click" and "10 20".
		string[] w = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return false;
		string arg = w.Length > 1 ? w[1] : "";
		// Each word of the argument is read as an invariant-culture number, or as 0 where it is
		// not one.
		float[] xy = Array.ConvertAll(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries), s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0);
		switch (w[0])
		{
			// Frames are 0.02 seconds each, so "wait 1" runs 50 frames.
			case "wait": Frames((int)Math.Round(xy[0] / 0.02), lines); break;
			// Commands give y from the top of the screen; it is flipped to the bottom-up mouse
			// position here, and the GUI flips it back.
			case "move": Input.mousePosition = new Vector3(xy[0], Screen.height - xy[1], 0); Frames(2, lines); break;
			case "click":
				Execute("move " + arg, lines);
				Press("mouse 0", lines);
				break;
			case "key": case "button": Press(arg, lines); break;
			case "hold": Input.Set(arg, true); Frames(1, lines); break;
			case "release": Input.Set(arg, false); Frames(1, lines); break;
			// The axis value is the second word: "axis Horizontal 1" sets Horizontal to 1.
			case "axis": Input.SetAxis(arg.Split(' ')[0], xy.Length > 1 ? xy[1] : 0); Frames(1, lines); break;
			case "type": Engine.Type(arg); Frames(1, lines); break;
			case "show": return true;
			default: lines.Add("unknown command: " + w[0]); break;
		}
		return false;
	}

	static void Press(string name, List<string> lines)
	{
		// Holds the input for one frame and releases it on the next, so a press spans exactly two
		// frames.
		Input.Set(name, true); Frames(1, lines);
		Input.Set(name, false); Frames(1, lines);
	}

	static void Frames(int count, List<string> lines)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			// A changed load count adds "level <name>" ahead of that frame's output.
			if (Engine.Loads != loads) { loads = Engine.Loads; lines.Add("level " + Engine.LevelName); }
			lines.AddRange(Engine.output);
			Engine.output.Clear();
		}
	}

	static void Print(List<string> lines, TextWriter output, bool show)
	{
		foreach (var l in lines) output.WriteLine(l);
		string now = string.Join("\n", GUI.screen);
		// The screen is written when show asks for it or when it differs from the last one; an
		// empty screen prints as "(empty screen)".
		if (show || now != screen) output.WriteLine(now.Length == 0 ? "(empty screen)" : now);
		screen = now;
		output.Flush();
	}
}

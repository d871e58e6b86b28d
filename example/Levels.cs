// The host's part: what each level's scene would hold, built with the game's scripts and their inspector values.
// Art and sound are blank placeholders named after the field they fill.
using System.Linq;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Set on the first Register call, so a second call returns at once and no level name is
	/// registered twice.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		Engine.Level("login", Login);
		Engine.Level("logo", Logo);
		Engine.Level("name", NameLevel);
		Engine.Level("MainMenu", MainMenu);
		Engine.Level("Selection", Selection);
		Engine.Level("Game", Game);
		// Instructions and credits build the same menu as options, but with optionsSC false and no
		// SFXControl.
		Engine.Level("instructions", () => Back(false));
		Engine.Level("options", () => Back(true));
		Engine.Level("credits", () => Back(false));
		Engine.Level("Multiplayer", Multiplayer);
		Prefabs();
	}

	/// <summary>
	/// These assets are blank objects with only a name, and that name is what the GUI recording
	/// prints for a drawn texture.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D { name = name }; }
	/// <summary>
	/// Numbers the copies from 0: Texs("onOff", 2) gives textures named onOff0 and onOff1.
	/// </summary>
	static Texture2D[] Texs(string name, int count) { return Enumerable.Range(0, count).Select(i => Tex(name + i)).ToArray(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	static AudioClip[] Clips(string name, int count) { return Enumerable.Range(0, count).Select(i => Clip(name + i)).ToArray(); }

	/// <summary>
	/// The parent is set before localPosition, so position is taken relative to that parent, or as
	/// a world position when there is no parent.
	/// </summary>
	static GameObject Obj(string name, Vector3 position = default, string tag = "Untagged", Transform parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}
	/// <summary>
	/// Colliders here are boxes read from the transform's position and scale, so this scale is the
	/// box size; a trigger box raises OnTriggerEnter instead of stopping bodies.
	/// </summary>
	static Collider Box(GameObject g, Vector3 scale, bool trigger = false)
	{
		g.transform.localScale = scale;
		var c = g.AddComponent<Collider>();
		c.isTrigger = trigger;
		return c;
	}
	/// <summary>
	/// Each script added this way gets an AudioSource on its object, added before the script
	/// itself.
	/// </summary>
	static T With<T>(GameObject g) where T : Component, new() { g.AddComponent<AudioSource>(); return g.AddComponent<T>(); }

	static void Login()
	{
		var p = Obj("Login").AddComponent<Protect>();
		p.fundo = Tex("fundo");
		p.Style1 = new GUISkin();
		p.pws = new string[0];
		p.user = new string[0];
	}

	static void Logo()
	{
		var keeper = Obj("GameControl", tag: "pointsControl");
		var gc = keeper.AddComponent<GameControl>();
		gc.JumpPoints = JumpPoints();
		gc.JPNames = Enumerable.Repeat("", 15).ToArray();
		var music = keeper.AddComponent<AudioSource>();
		music.clip = Clip("intro");
		music.Play();
		Obj("Inicial").AddComponent<Inicial>().logo = Tex("logo");
	}

	static void NameLevel()
	{
		var n = Obj("Name").AddComponent<Name>();
		n.logo = Tex("logo");
		n.skin = new GUISkin();
	}

	static void MainMenu()
	{
		var cam = Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		var ani = cam.AddComponent<Animation>();
		// Each menu clip is 4 seconds long and does not loop, so the Animation stops once 4
		// seconds have passed in it.
		foreach (var clip in new[] { "ANI", "ANI2", "ANI3", "ANI4" }) ani.AddClip(clip, 4, false);
		var m = With<MainSCamera>(cam);
		m.logo = Tex("logo"); m.fundo = Tex("fundo"); m.Menu = Tex("Menu");
		m.musicClip = Clip("menu"); m.somHover = Clip("somHover"); m.somClick = Clip("somClick");
	}

	static void Back(bool options)
	{
		var g = Obj("Menu");
		var b = With<MenusBack>(g);
		b.fundo = Tex("fundo"); b.style = new GUISkin(); b.somHover = Clip("somHover"); b.somClick = Clip("somClick");
		// Only the options level sets optionsSC and adds SFXControl next to the menu script.
		b.optionsSC = options;
		b.onOff = Texs("onOff", 2);
		if (options) g.AddComponent<SFXControl>();
	}
}

// The host's part: the Selection and Game levels and their prefabs.
// Jump point i stands at (1000 i, 400, 0) looking along +z; the terrain's top is at y = 0.
using System.Linq;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Ring paths per jump point, indexed like JumpPosition. Entries 10, 11 and 14 are zero, so
	/// those points get no prefab paths and an empty ringPaths array.
	/// </summary>
	static readonly int[] pathCounts = { 2, 3, 2, 2, 2, 2, 2, 2, 2, 2, 0, 0, 2, 2, 0 };
	static Transform[] players;
	static Transform hud, body, splash, pauseMenu, crashMenu;
	/// <summary>
	/// paths[i][p] is the prefab of path p at jump point i. Prefabs fills it and JumpPoints reads
	/// it.
	/// </summary>
	static GameObject[][] paths;
	static Material trophyMat = new Material { name = "trophy" };
	/// <summary>
	/// Nine materials in the order Selection hands them out. Indexes 2 and 3 also dress the male
	/// and female players, and index 5 dresses the canopy.
	/// </summary>
	static Material[] suit = "faixas faixasM blusa blusaM visor Para1 Para2 Mochila MochilaM".Split(' ').Select(n => new Material { name = n }).ToArray();

	static Vector3 JumpPosition(int i) { return new Vector3(1000 * i, 400, 0); }

	/// <summary>Where a jump from a point flies, t seconds after it starts, when nothing is steered.</summary>
	static Vector3 Flight(float t) { return new Vector3(0, -30 * t, 50 * t); }

	/// <summary>
	/// Path p holds 4 + 2p rings: 4, 6 and 8 for paths 0, 1 and 2.
	/// </summary>
	static int Rings(int path) { return 4 + 2 * path; }

	/// <summary>
	/// Builds the 15 jump point records, each with idcode "0" and one ringPath per prefab path. It
	/// reads paths, so Prefabs has to run first or the lookup hits null.
	/// </summary>
	static jumpPoint[] JumpPoints()
	{
		return Enumerable.Range(0, 15).Select(i => new jumpPoint
		{
			idcode = "0",
			ringPaths = Enumerable.Range(0, pathCounts[i]).Select(p => new ringPath { path = paths[i][p], totalRings = Rings(p) }).ToArray()
		}).ToArray();
	}

	/// <summary>
	/// Engine.Asset takes the object and its children out of the scene, so the result only serves
	/// as a template to copy. The transform is returned because the receiving fields hold
	/// Transforms.
	/// </summary>
	static Transform Prefab(GameObject g) { return Engine.Asset(g).transform; }

	static void Prefabs()
	{
		// One effect asset is shared by every ring built below.
		var effect = Obj("RingCleared");
		effect.AddComponent<RingAutoDestroy>();
		Engine.Asset(effect);
		paths = Enumerable.Range(0, 15).Select(i => Enumerable.Range(0, pathCounts[i]).Select(p =>
		{
			// Each path sits at its jump point, and its rings are placed relative to it.
			var path = Obj("Path " + (i + 1) + "." + (p + 1), JumpPosition(i));
			for (int j = 0; j < Rings(p); j++)
			{
				// Ring j of path p is placed where the unsteered flight is after 1.5 + j + 0.5p
				// seconds. For example, ring 0 of path 1 gets t = 2, local (0, -60, 100). Rings on
				// a path are one second of flight apart, and each later path starts half a second
				// later.
				var ring = Obj("Ring", Flight(1.5f + j + p * 0.5f), parent: path.transform);
				Box(ring, new Vector3(8, 8, 4), true);
				With<Ring>(ring).RingCleared = effect;
			}
			return Engine.Asset(path);
		}).ToArray()).ToArray();

		// Six trick prefabs with textures tex0 to tex5, handed to the HUD as PrefTricks.
		var tricks = Enumerable.Range(0, 6).Select(i => { var t = Obj("Trick" + i); t.AddComponent<TrickFade>().tex = Tex("tex" + i); return Prefab(t); }).ToArray();
		var h = Obj("HUD", tag: "ScreenHUD");
		var gc = With<GameController>(h);
		gc.Sounds = Clips("Sounds", 2); gc.Textures = Texs("Textures", 5); gc.HUDSKin = new GUISkin(); gc.PrefTricks = tricks;
		hud = Prefab(h);

		var m = Obj("CrashMenu", tag: "ScreenMenu");
		var cm = With<CrashMenu>(m);
		cm.Menu = Tex("Menu"); cm.somHover = Clip("somHover"); cm.somClick = Clip("somClick");
		crashMenu = Prefab(m);
		m = Obj("PauseMenu", tag: "ScreenMenu");
		var pm = With<PauseMenu>(m);
		pm.Menu = Tex("Menu"); pm.fundo = Tex("fundo"); pm.somHover = Clip("somHover"); pm.somClick = Clip("somClick");
		pauseMenu = Prefab(m);

		var s = Obj("Splash");
		With<SoundSplash>(s).an = Clips("an", 2);
		s.AddComponent<ParticleEmitter>();
		s.AddComponent<WaterDead>().timeDead = 2;
		splash = Prefab(s);

		// The body left after a crash carries the Player tag. Its Crash component takes the splash
		// and crash-menu prefabs built just above, so they must exist first.
		var b = Obj("Body", tag: "Player");
		Box(b, Vector3.one);
		b.AddComponent<Rigidbody>();
		var crash = With<Crash>(b);
		crash.Sounds = Clips("Sounds", 6); crash.Splash = splash; crash.CrashMenuPref = crashMenu; crash.fundo = Tex("fundo");
		body = Prefab(b);

		// Both players reference body, splash and pauseMenu, so they are built last.
		players = new[] { Player("Male", suit[2]), Player("Female", suit[3]) };
	}

	static Transform Player(string name, Material suitMat)
	{
		var p = Obj(name, tag: "Player");
		Box(p, Vector3.one);
		p.AddComponent<Rigidbody>();
		var ani = Character(p.transform, "idle Down left right parachuteBoth parachuteIdle parachuteLeft parachuteRight");
		ani.gameObject.AddComponent<Renderer>().material = suitMat;
		foreach (var once in "RollLeft RollRight backC".Split(' ')) ani.AddClip(once, 1, false);
		ani.AddClip("parachute", 1.5f, false);
		ani.AddClip("Pouso", 3.5f, false);
		// ParachuteScale is added after the character, and the tests reach it as the player's
		// child 1.
		var scale = Obj("ParachuteScale", new Vector3(0, 2, 0), parent: p.transform);
		// Starts at a tenth of full size; the tests expect it above 0.5 once the parachute opens.
		scale.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		scale.AddComponent<Animation>().AddClip("idle", 1, true);
		// The canopy is ParachuteScale's first child and stays hidden until the parachute opens.
		var canopy = Obj("Canopy", new Vector3(0, 20, 0), parent: scale.transform).AddComponent<Renderer>();
		canopy.material = suit[5];
		canopy.enabled = false;
		// Seven parts run from x = -18 to 18 in steps of 6, as children 1 to 7 after the canopy.
		// Part3, at x = -6, is the child the landing test checks.
		for (int i = 1; i < 8; i++) Obj("Part" + i, new Vector3(6 * (i - 4), 10, 0), parent: scale.transform);
		// Three pivots, one unit up: left, right and behind the player.
		var pivots = new[] { new Vector3(-2, 1, 0), new Vector3(2, 1, 0), new Vector3(0, 1, -2) }.Select((v, i) => Obj("Pivot" + i, v, parent: p.transform).transform).ToArray();
		var w = With<WingSingle>(p);
		w.wingsuitani = ani; w.dead = body; w.parachutePref = canopy.transform; w.parachuteScale = scale.transform; w.ParachutePivots = pivots;
		// Points for multiplier steps 1 to 39 are 100 k², giving 100, 400, 900 and so on up to
		// 152100.
		w.ptsArray = Enumerable.Range(1, 39).Select(k => 100 * k * k).ToArray();
		w.Splash = splash; w.Musics = Clips("Musics", 2); w.musicClip = Clip("menu"); w.PauseMenu = pauseMenu;
		w.colorMat = trophyMat; w.trophyTex = Texs("trophyTex", 5); w.Style = new GUISkin(); w.musicWIN = Clip("musicWIN");
		return Prefab(p);
	}

	static void Selection()
	{
		var cam = Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		var s = With<Selections>(cam);
		s.selections = new Vector2(0, -30);
		s.models = Obj("Models").transform;
		Obj("MaleModel", parent: s.models);
		Obj("FemaleModel", new Vector3(0, 30, 0), parent: s.models);
		s.modelsToSelect = players;
		s.faixas = suit[0]; s.faixasM = suit[1]; s.blusa = suit[2]; s.blusaM = suit[3]; s.visor = suit[4];
		s.Para1 = suit[5]; s.Para2 = suit[6]; s.Mochila = suit[7]; s.MochilaM = suit[8];
		s.colors = new Color[12];
		s.logo = Tex("logo"); s.fundo = Tex("fundo"); s.colorBT = Tex("colorBT"); s.style = new GUISkin();
		s.musicClip = Clip("menu"); s.somHover = Clip("somHover"); s.somClick = Clip("somClick");
	}

	static void Game()
	{
		// The game camera starts at jump point 0.
		var cam = Obj("Main Camera", JumpPosition(0), "MainCamera");
		cam.AddComponent<Camera>();
		var follow = cam.AddComponent<SmoothFollow>();
		// SmoothFollow starts disabled; the crash test later finds its target set to the body.
		follow.enabled = false;
		var c = With<CameraControl>(cam);
		// Fifteen scene markers, one at each jump position.
		c.allPt = Enumerable.Range(0, 15).Select(i => Obj("Jump Point " + (i + 1), JumpPosition(i)).transform).ToArray();
		// Map dots climb to the right: point 1 is at (20, 240) and point 15 at (258, 44).
		c.dotPositions = Enumerable.Range(0, 15).Select(i => new Vector2(20 + 17 * i, 240 - 14 * i)).ToArray();
		c.GC = hud;
		c.fundo = Tex("fundo"); c.logo = Tex("logo"); c.map = Tex("map"); c.yellowDot = Tex("yellowDot");
		c.style = new GUISkin(); c.style1 = new GUISkin(); c.style2 = new GUISkin();
		c.Trophys = Texs("Trophys", 5); c.setas = Texs("setas", 4);
		c.musicClip = Clip("menu"); c.somHover = Clip("somHover"); c.somClick = Clip("somClick");

		// A slab 20000 wide and 100 high, centred at y = -50, so its top is the y = 0 ground.
		var terrain = Obj("Terrain", new Vector3(7000, -50, 5000), "terrain");
		Box(terrain, new Vector3(20000, 100, 20000));
		// Two walls 10 wide at x = ±11 leave a 12-unit gap, from x = -6 to 6. The gap runs from z
		// = 100 to 400 and y = 0 to 400, across the unsteered flight from jump point 0, which
		// stays at x = 0.
		foreach (int x in new[] { -11, 11 }) Box(Obj("Canyon", new Vector3(x, 200, 250), "terrain"), new Vector3(10, 400, 300));
		// The water spans x 1900 to 2100, z 0 to 1000 and y 0 to 10, under jump point 2's line at
		// x = 2000.
		Box(Obj("Water", new Vector3(2000, 5, 500), "water"), new Vector3(200, 10, 1000), true);

		// The trophy starts hidden on the flight line at z = 700.
		var trophy = Obj("Trophy", new Vector3(0, 1, 700), "Trophy");
		var mesh = trophy.AddComponent<Renderer>();
		mesh.material = trophyMat;
		mesh.enabled = false;
		trophy.AddComponent<TrophyRotate>();
		Obj("Scenery").AddComponent<TrophyHolder>().trophy = trophy.transform;
		var fall = Obj("WaterFall", new Vector3(2000, 50, 1100));
		fall.AddComponent<Renderer>().material = new Material { name = "WaterFall" };
		fall.AddComponent<WaterFall>();
		// The plane's Target component turns it towards the camera.
		var plane = Obj("Plane", new Vector3(500, 600, 0));
		Obj("Propeller", new Vector3(0, 0, 3), parent: plane.transform).AddComponent<Propeler>();
		plane.AddComponent<Target>().target = cam.transform;
		With<SOUNDRAM>(Obj("Ambience")).Music = Clips("Music", 2);
	}
}

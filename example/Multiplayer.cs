// The host's part: the multiplayer test level. Unity's networking is in-process in the engine stand-in.
using System.Linq;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Prefab transforms kept across loads of the level, so the prefabs are built only while
	/// netPlayer is still null.
	/// </summary>
	static Transform netPlayer, netBody;

	/// <summary>
	/// Each space-separated name becomes a looping 1-second clip, and two one-shot flips follow:
	/// "idle down" gives idle and down looping, plus BackFlipP and FrontFlip.
	/// </summary>
	static Animation Character(Transform parent, string clips)
	{
		var ani = Obj("Character", parent: parent).AddComponent<Animation>();
		foreach (var loop in clips.Split(' ')) ani.AddClip(loop, 1, true);
		ani.AddClip("BackFlipP", 1, false);
		ani.AddClip("FrontFlip", 1, false);
		return ani;
	}

	static void NetPrefabs()
	{
		// The body prefab is made first because both the player's wing and the test wing take it
		// as dead.
		var b = Obj("NetBody");
		Box(b, Vector3.one);
		b.AddComponent<Rigidbody>();
		b.AddComponent<NetworkView>();
		netBody = Prefab(b);

		var p = Obj("NetPlayer");
		Box(p, Vector3.one);
		p.AddComponent<Rigidbody>();
		p.AddComponent<NetworkView>();
		p.AddComponent<RigidAssign>();
		p.AddComponent<NetworkRigidbody>();
		var w = p.AddComponent<wing>();
		w.wingsuitani = Character(p.transform, "idle down left right");
		w.speed = 0.6f; w.ForwardSpeed = 40; w.dead = netBody; w.isMultiplayer = true;
		netPlayer = Prefab(p);
	}

	static void Multiplayer()
	{
		if (netPlayer == null) NetPrefabs();
		var cam = Obj("Main Camera", new Vector3(0, 210, -10), "MainCamera");
		cam.AddComponent<Camera>();
		var follow = cam.AddComponent<SmoothFollow>();
		var terrain = Obj("Terrain", new Vector3(0, -50, 0), "terrain");
		// A box 100 high, centred at y -50, puts the ground's top at y 0.
		Box(terrain, new Vector3(5000, 100, 5000));
		// The rock spans x 503 to 505, y 0 to 100 and z 40 to 60, so it stands on the ground.
		Box(Obj("Rock", new Vector3(504, 50, 50), "terrain"), new Vector3(2, 100, 20));

		var net = Obj("Network");
		net.AddComponent<NetPlay>();
		net.AddComponent<InGameNet>();
		var view = Obj("NetView");
		view.AddComponent<NetworkView>();
		view.AddComponent<NetView>();
		var spawn = Obj("Spawn").AddComponent<Spawn>();
		spawn.PlayGame = new[] { netPlayer };
		// Start1 to Start3 sit at x 0, 20 and 40, each at height 200.
		spawn.PositionsStart = Enumerable.Range(0, 3).Select(i => Obj("Start" + (i + 1), new Vector3(20 * i, 200, 0)).transform).ToArray();
		Obj("SinglePlayer").AddComponent<SinglePlayer>();

		var test = Obj("WingTest", new Vector3(500, 100, 0), "testPlayer");
		Box(test, Vector3.one);
		test.AddComponent<Rigidbody>();
		test.AddComponent<NetworkView>();
		var t = test.AddComponent<WingTest>();
		t.wingsuitani = Character(test.transform, "idle down");
		t.speed = 0.6f; t.ForwardSpeed = 40; t.dead = netBody;
		Obj("TestBOX", parent: test.transform).AddComponent<TestBOX>();
		// WingPart sits 3 below WingTest and has its own box and body; the physics step skips
		// boxes under the same root, so the two never block each other.
		var part = Obj("WingPart", new Vector3(0, -3, 0), parent: test.transform);
		Box(part, Vector3.one);
		part.AddComponent<Rigidbody>();
		part.AddComponent<wingCollider>().CameraEffect = follow;
	}
}

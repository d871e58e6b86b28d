// The host's part: the Selection, Game and Multiplayer levels and their prefabs.
using UnityEngine;

public static partial class Levels
{
	static jumpPoint[] JumpPoints() { return new jumpPoint[0]; }
	static void Selection() { }
	static void Game() { }
	static void Multiplayer() { }
}

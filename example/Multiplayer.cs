// The host's part: the multiplayer test level.
using UnityEngine;

public static partial class Levels
{
	static void Multiplayer() { }
}

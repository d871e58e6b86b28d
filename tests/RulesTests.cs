/*
 * Checks that MyGame.write and read round trip and never emit '#', and that jump point scores and
 * ring counts survive a restart.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void ScoreEncodingIsReversibleAndFreeOfSeparators()
	{
		// "0" and the empty string read back unchanged without being written first.
		Assert.Equal("0", MyGame.read("0"));
		Assert.Equal("", MyGame.read(""));
		foreach (var text in new[] { "1234567", "Noname", "zZ9aA0zzzzzzzzzzzzzzzzzzz", "-42" })
		{
			string coded = MyGame.write(text);
			Assert.Equal(text, MyGame.read(coded));
			Assert.DoesNotContain("#", coded);
		}
		Assert.NotEqual("1234567", MyGame.write("1234567"));
	}

	[Fact]
	public void SavedDataRestoresEveryPointAndPath()
	{
		Play.Fresh("logo");
		var points = Play.Keeper.JumpPoints;
		for (int i = 0; i < 15; i++)
		{
			points[i].idcode = MyGame.write((1000 + i).ToString());
			for (int p = 0; p < points[i].ringPaths.Length; p++) points[i].ringPaths[p].ringCleared = i + p + 1;
		}
		Play.Keeper.SaveDATA();
		// Run, unlike Fresh, keeps the same prefs file, so this reload sees what SaveDATA stored.
		Play.Run("logo");
		points = Play.Keeper.JumpPoints;
		for (int i = 0; i < 15; i++)
		{
			Assert.Equal((1000 + i).ToString(), MyGame.read(points[i].idcode));
			for (int p = 0; p < points[i].ringPaths.Length; p++) Assert.Equal(i + p + 1, points[i].ringPaths[p].ringCleared);
		}
	}
}

// The game's jobs, played through example/ as a player types them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests {

	StringWriter log = new();

	public GameTests()
	{
		Console.SetOut(log);
		Time.timeScale = 1;
		CrossPlatformInputManager.axes.Clear();
		Host.Start();
		Do("ad Finished");
	}

	static string Do(params string[] lines) => lines.Aggregate("", (s, line) => Host.Do(line));
	static Transform Glove(string fighter) => GameObject.Find(fighter).transform.GetChild(1);

	[Fact]
	public void MenuStartsEitherFight()
	{
		var s = Do("click Play1");
		Assert.StartsWith("game1 | time 1 |", s);
		Assert.Contains("| Player HP 500 glove", s);
		Assert.Contains("| Bot HP 500 glove", s);
		s = Do("click Menu", "click Play2");
		Assert.StartsWith("game2 |", s);
		Assert.Contains("| Player HP 500 glove", s);
		Assert.Contains("| Player2 HP 500 glove", s);
	}

	[Fact]
	public void TwoPlayerCameraStaysMidway()
	{
		Do("click Play2", "axis Horizontal2 -1", "wait 0.5");
		Vector3 a = Glove("Player").position, b = Glove("Player2").position;
		Assert.Equal(new Vector3((a.x + b.x) / 2, (a.y + b.y) / 2, -10), Camera.main.transform.position);
	}
}

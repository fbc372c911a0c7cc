// The game's jobs, played through example/ as a player types them.
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests {

	StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		Time.timeScale = 1;
		CrossPlatformInputManager.axes.Clear();
		Host.Do("ad Finished");
		Host.Start();
	}

	[Fact]
	public void MenuStartsEitherFight()
	{
		var s = Host.Do("click Play1");
		Assert.StartsWith("game1 | time 1 |", s);
		Assert.Contains("| Player HP 500 glove", s);
		Assert.Contains("| Bot HP 500 glove", s);
		Host.Do("click Menu");
		s = Host.Do("click Play2");
		Assert.StartsWith("game2 |", s);
		Assert.Contains("| Player HP 500 glove", s);
		Assert.Contains("| Player2 HP 500 glove", s);
		Assert.DoesNotContain("Bot", s);
	}
}

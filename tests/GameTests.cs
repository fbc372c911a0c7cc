/*
 * Drives the example through Host.Do as a player would and checks the printed screens. Console
 * output is captured, so printed sounds, ad zones and opened URLs can be checked too. Host and
 * engine state is static, so each test's constructor resets what an earlier test may leave behind
 * and reloads the Menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests {

	StringWriter log = new();
	string Log => log.ToString();

	public GameTests()
	{
		Console.SetOut(log);
		// A pause or knockout can leave timeScale at 0, and loading a level does not reset it.
		Time.timeScale = 1;
		CrossPlatformInputManager.axes.Clear();
		Host.Start();
		Do("ad Finished");
	}

	/// <summary>
	/// Runs the actions in order and returns only the last screen.
	/// </summary>
	static string Do(params string[] lines) => lines.Aggregate("", (s, line) => Host.Do(line));
	/// <summary>
	/// Child 1 is the glove because Fighter creates the head first.
	/// </summary>
	static Transform Glove(string fighter) => GameObject.Find(fighter).transform.GetChild(1);
	static Vector2 Speed(string fighter) => Glove(fighter).GetComponent<Rigidbody2D>().velocity;

	static string KnockOut(string glove, string head)
	{
		// Repeated head hits, then one 0.02 s frame.
		for (var i = 0; i < 25; i++)
			Do($"hit {glove} {head}");
		return Do("wait 0.02");
	}

	[Fact]
	public void MenuOffersFightsAndMoreGames()
	{
		Assert.Matches("^game1 .* Player HP 500 .* Bot HP 500 ", Do("click Play1"));
		Assert.Matches("^game2 .* Player HP 500 .* Player2 HP 500 ", Do("click Menu", "click Play2"));
		Do("click Menu", "click MoreGames");
		Assert.Contains("open " + MenuController.AccountURI, Log);
	}

	[Fact]
	public void TwoPlayerCameraStaysMidway()
	{
		Do("click Play2", "axis Horizontal2 -1", "wait 0.5");
		Vector3 a = Glove("Player").position, b = Glove("Player2").position;
		Assert.Equal(new Vector3((a.x + b.x) / 2, (a.y + b.y) / 2, -10), Camera.main.transform.position);
	}

	[Fact]
	public void EachPlayerSteersOwnGloveTillTheBorder()
	{
		Do("click Play2", "axis Horizontal 1", "axis Vertical2 -1", "wait 0.1");
		Assert.Equal(new Vector2(35, 0), Speed("Player"));
		Assert.Equal(new Vector2(0, -35), Speed("Player2"));
		Do("hit Player/Glove Border");
		Assert.Equal(new Vector2(), Speed("Player"));
	}

	[Fact]
	public void BotPushesTowardPlayersHead()
	{
		Do("click Play1", "wait 0.12");
		// After 6 frames the bot's glove is past the player's root at x -100.
		Assert.Equal(-3000, Speed("Bot").x);
		Assert.True(Glove("Bot").position.x < -100);
		Do("wait 0.02");
		Assert.Equal(-2500, Speed("Bot").x);
	}

	[Fact]
	public void PunchHurtsAndShows()
	{
		// The camera moves to the punch point, midway between glove (-60, 20) and head (100, 60).
		Assert.Matches("time 0.5 \\| camera \\(20, 40, -5\\).* Bot HP 480 .* Circle \\| Blood", Do("click Play1", "hit Player/Glove Bot/Head"));
		Assert.Contains("sound Punch", Log);
		var circle = GameObject.Find("Circle");
		var bone = GameObject.Find("Bot").transform.GetChild(0).GetComponent<SpriteRenderer>();
		Assert.Contains("camera (20, 40, -5)", Do("wait 0.1"));
		Assert.True(Camera.main.orthographicSize < 200 && circle.transform.localScale.x > 1 && circle.GetComponent<SpriteRenderer>().color.a < 1 && bone.color.g < 1 && bone.color.r == 1);
		// At timeScale 0.5, the 30 frames of wait 0.6 add only 0.3 s of game time.
		Assert.Matches("time 0.5 (?!.*Circle)", Do("wait 0.6"));
		Assert.Contains("time 1 ", Do("wait 1.4"));
		Assert.True(bone.color.g >= 1);
		// In game2 a punch leaves the camera midway between the gloves at (-60, 20) and (60, 20).
		Assert.Contains("camera (0, 20, -10) size 200", Do("click Menu", "click Play2", "hit Player/Glove Player2/Head", "wait 0.1"));
	}

	[Fact]
	public void GlovesClashAndOwnHeadIsSpared()
	{
		var s = Do("click Play1", "hit Player/Glove Bot/Glove");
		Assert.Matches("Player HP 500 .* Bot HP 500 .* Steam", s);
		Assert.Equal(s, Do("hit Bot/Glove Bot/Head"));
		Assert.DoesNotContain("sound", Log);
	}

	[Fact]
	public void KnockOutEndsTheRound()
	{
		Do("click Play1");
		var s = KnockOut("Player/Glove", "Bot/Head");
		Assert.Matches("^(?!.*Winner).*Bot HP 10 dead", s);
		Assert.Empty(GameObject.Find("Bot").transform.GetComponentsInChildren<HingeJoint2D>());
		Assert.Equal(s, Do("hit Player/Glove Bot/Head"));
		Assert.Matches("time 0 .* \"You are Winner!\" \\| ReplayButton \\| MenuButton \\| PauseButton", Do("wait 3.2"));
		Do("click Replay");
		KnockOut("Bot/Glove", "Player/Head");
		Assert.Contains("\"You Lose!\" | ReplayButton | MenuButton | PausePanel | PauseButton", Do("wait 3.2"));
		Assert.Contains("ad defaultZone", Log);
		Do("click Menu", "click Play2");
		KnockOut("Player2/Glove", "Player/Head");
		Assert.Contains("\"Winner - PLAYER2\"", Do("wait 3.2"));
		Do("click Replay");
		KnockOut("Player/Glove", "Player2/Head");
		Assert.Contains("\"Winner - PLAYER1\"", Do("wait 3.2"));
	}

	[Fact]
	public void PauseAndFinishedVideoStopTime()
	{
		var s = Do("click Play1");
		var paused = Do("click Pause");
		Assert.Matches("time 0 .* \"Pause\" \\| ReplayButton \\| MenuButton \\| PausePanel \\| BackButton \\| Player", paused);
		Assert.Contains("ad defaultZone", Log);
		// While paused, each frame adds no time, so nothing changes.
		Assert.Equal(paused, Do("wait 0.1"));
		Assert.Equal(s, Do("click Pause"));
		Assert.StartsWith("game1 | time 0 |", Do("click ShowRVideo"));
		Assert.Contains("ad rewardedVideoZone", Log);
		Assert.StartsWith("game1 | time 1 |", Do("click Pause", "ad Skipped", "click ShowRVideo"));
	}

	[Fact]
	public void ReplayRestartsAndMenuLeaves()
	{
		var s = Do("click Play1");
		// Replay rebuilds game1, so the screen equals a fresh start.
		Assert.Equal(s, Do("hit Player/Glove Bot/Head", "wait 0.1", "click Replay"));
		Do("click Menu");
		Assert.Contains("ad defaultZone", Log);
	}

}

/*
 * Drives the level select and info menu from their screens: swipes move between three region dots,
 * PLAY and the unlock art depend on regions won, and the info menu's back returns to where it was
 * opened.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	static float Scale(string dot) { return GameObject.Find(dot).transform.localScale.x; }

	[Fact]
	public void SwipesMoveBetweenTheThreeLevelsAndPlayNeedsThePreviousRegionWon()
	{
		string output = Game.Play(Game.Returning, "click 400 560", "swipe left", "screen", "swipe left", "swipe left", "show LevelSelector");
		Assert.DoesNotContain("PLAY", output.Substring(output.IndexOf("scene 1")));
		Assert.Contains("LevelSelector position (-10.00, 0.00, 0.00)", output);
		// Three left swipes leave the selector at x -10 with dot 3 at .5, so the swipe past the
		// last level does nothing.
		Assert.Equal((.3f, .3f, .5f), (Scale("1"), Scale("2"), Scale("3")));
		// Two lefts then three rights end on dot 1 again.
		Game.Replay("click 400 560", "swipe left", "swipe left", "swipe right", "swipe right", "swipe right");
		Assert.Equal((.5f, .3f, .3f), (Scale("1"), Scale("2"), Scale("3")));
		Assert.Contains("PLAY", Game.LastScreen());

		output = Game.Play("{\"ints\":{\"isUserRegistered\":1,\"CaliforniaWon\":1}}", "click 400 560", "swipe left", "show Arizona", "show ArizonaUnlock",
			"swipe left", "screen", "swipe right", "click 400 560", "screen", "frames 1", "key escape", "key escape");
		Assert.Contains("Arizona position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) renderer off", output);
		Assert.Contains("ArizonaUnlock position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) renderer on", output);
		Assert.Contains("Label (0,90,800,500) LOADING...", output);
		Assert.Contains("scene 3", output);
		// From the level, escape returns to scene 1 and a second escape quits.
		Assert.EndsWith("scene 1\nquit\n", output.Replace("\r", ""));
	}

	[Fact]
	public void InfoMenuBackReturnsToTheStartTheLevelSelectOrTheGameOverScreen()
	{
		string start = Game.Play(Game.Returning, "click 710 560", "screen", "click 400 120", "click 120 565", "click 120 565");
		foreach (string item in new[] { "HOW TO PLAY", "PRIVACY POLICY", "CREDITS", "EMAIL SIGN UP", "LEADERBOARD" }) Assert.Contains(item, start);
		Assert.Contains("START", Game.LastScreen());

		string select = Game.Play("{\"ints\":{\"isUserRegistered\":1,\"UserId\":999}}", "click 400 560", "click 710 560", "screen", "click 120 565");
		Assert.Contains("LEADERBOARD", select);
		// With a UserId the menu drops EMAIL SIGN UP.
		Assert.DoesNotContain("EMAIL SIGN UP", select);
		Assert.Contains("PLAY", Game.LastScreen());

		// Opened from the game-over screen, two backs end on OUCH! again.
		Game.Play(Game.Returning, "click 400 560", "click 400 560", "frames 10", "swipe left", "click 710 560", "click 400 210", "click 120 565", "click 120 565");
		Assert.Contains("OUCH!", Game.LastScreen());
	}
}

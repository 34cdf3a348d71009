/*
 * Walks the first-launch menus (age check, welcome, e-club email and details screens) by feeding
 * clicks and typed text with no stored state, and checks which buttons the printed screens show. A
 * returning start reaches START and the level select, while the 13-or-under age and the decline
 * choice skip straight to START.
 */
using UnityEngine;
using Xunit;

public class StartMenuTests
{
	/// From the first launch to the e-club email screen, with 18-24 picked.
	static readonly string[] ToEmailScreen = { "click 400 250", "click 400 555", "click 170 555" };

	[Fact]
	public void StartLoadsTheLevelSelectWhosePlayStartsTheRun()
	{
		// The same position clicked twice: START loads scene 1, then its play button loads scene
		// 2, after which 60 frames move z to 10.
		string output = Game.Play(Game.Returning, "screen", "click 400 560", "click 400 560", "frames 60", "show PlayerParent");
		Assert.Contains("Button (250,540,300,50) START", output);
		Assert.Contains("scene 1", output);
		Assert.Contains("scene 2", output);
		Assert.Contains("PlayerParent position (0.00, 0.00, 10.00)", output);
	}

	[Fact]
	public void FirstLaunchOpensTheAgeCheckThenWelcomeEmailAndDetailsScreens()
	{
		string output = Game.Play(null, "screen", "click 400 250", "screen", "click 400 555", "screen", "click 170 555",
			"type 400 230 ann@example.org", "click 400 320", "click 400 555", "screen");
		Assert.Contains("Label (50,95,700,20) Select your age.", output);
		Assert.Contains("Toggle (40,225,700,50) [x] 18-24", output);
		Assert.Contains("Button (20,530,300,50) YES", output);
		Assert.Contains("Label (50,135,700,20) FIRST NAME", Game.LastScreen());
		Assert.DoesNotContain("START", output);
		// No screen in the flow showed START, yet a later screen dump does, once the details
		// screen has been reached.
		Assert.Contains("Button (250,540,300,50) START", Game.Replay("screen"));
	}

	[Fact]
	public void NextNeedsAnAgeAndSubmitNeedsAllDetailsWithAMatchingConfirmEmail()
	{
		Assert.DoesNotContain("NEXT", Game.Play(null, "screen"));
		string email = Game.Play(null, ToEmailScreen[0], ToEmailScreen[1], ToEmailScreen[2], "type 400 230 ann.example.org", "click 400 320", "screen",
			"type 400 230 ann@example.org", "screen", "click 400 320", "screen");
		// NEXT appears only for a valid email with the control at 400 320 clicked an odd number of
		// times: not after the invalid address, shown once the valid one is typed, and hidden
		// again by the second click.
		string[] screens = email.Split("Label (50,200,700,20) Email");
		Assert.DoesNotContain("NEXT", screens[1]);
		Assert.Contains("NEXT", screens[2]);
		Assert.DoesNotContain("NEXT", screens[3]);

		// A click at 400 395 opens the application text and one at 120 565 goes back; a mismatched
		// confirm email keeps SUBMIT hidden until it is retyped to match.
		string details = Game.Play(null, ToEmailScreen[0], ToEmailScreen[1], ToEmailScreen[2], "click 400 395", "screen", "click 120 565",
			"type 400 230 ann@example.org", "click 400 320", "click 400 555",
			"type 400 165 Ann", "type 400 220 Lee", "type 400 275 90210", "type 400 330 ann@example.com", "screen", "type 400 330 ann@example.org");
		Assert.Contains("Label (0,100,800,600) Quadevia Run™ Application", details);
		Assert.DoesNotContain("SUBMIT", details);
		Assert.Contains("Button (270,530,300,50) SUBMIT", Game.LastScreen());
	}

	[Fact]
	public void ThirteenOrUnderAndNoThanksGoStraightToStart()
	{
		// Picking 13 or under and continuing stores that age and reaches START; the second flow
		// picks 18-24 and then declines at 640 555.
		Game.Play(null, "click 400 150", "click 400 555");
		Assert.Contains("Button (250,540,300,50) START", Game.LastScreen());
		Assert.Equal("13 or under", PlayerPrefs.GetString("UserAge"));
		Game.Play(null, "click 400 250", "click 400 555", "click 640 555");
		Assert.Contains("Button (250,540,300,50) START", Game.LastScreen());
	}
}

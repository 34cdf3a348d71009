/*
 * Plays the level through typed host commands and checks how it ends: points and health from
 * pick-ups and hazards, gameOver from obstacles and falls, the win that stores a region, and the
 * end screens. Each test reads the scene and PlayerPrefs that the last run left.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	/// <summary>
	/// The commands that the win test asserts end with levelWon set.
	/// </summary>
	static readonly string[] Course = { RunTests.Level, "frames 400", "swipe up", "frames 220", "swipe left", "frames 200" };
	/// <summary>
	/// A registered user with id 1 and a 5000 total, to which the end screen adds the level's
	/// points.
	/// </summary>
	const string Registered = "{\"ints\":{\"isUserRegistered\":1,\"UserId\":1,\"UserTotalScore\":5000}}";

	static int Points() { return GameObject.Find("Player").GetComponent<StatusBarControl>().gamePoint; }

	[Fact]
	public void TheEightPickUpsAddTheirPointsAndDisappear()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 200", "show VSmallTomatoCollider", "show VBigTomatoCollider");
		Assert.Contains("VSmallTomatoCollider: not found", output);
		Assert.Contains("VBigTomatoCollider: not found", output);
		Assert.InRange(Points() - 360, 25, 33);
	}

	[Fact]
	public void ACrabTakes33OnceASandCastle25AndNoHealthLeftEndsTheGame()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 420", "show SandCastleCollider", "screen");
		Assert.Contains("SandCastleCollider: not found", output);
		Assert.Equal(42, RunTests.Movements().health);
		Assert.False(GameObject.Find("CrabController").GetComponent<Collider>().isTrigger);
		// At 800x600 full health draws 178 wide, half the 1600x1200 width of 356, so 42 health
		// gives 178 × 0.42 = 74.76.
		Assert.Contains("Texture (51,25,74.76,14)", output);
		Assert.False(RunTests.Movements().gameOver);

		Game.Play(Game.Returning, RunTests.Level, "frames 200");
		// With health forced to 25, the next 100 frames must bring it to exactly 0 and set
		// gameOver.
		RunTests.Movements().health = 25;
		for (int i = 0; i < 100; i++) EngineLoop.Frame();
		Assert.Equal(0, RunTests.Movements().health);
		Assert.True(RunTests.Movements().gameOver);
	}

	[Fact]
	public void DeathCollidersWallsAndFencesEndTheGameAndAFallEndsIt15BelowTheMarker()
	{
		// Name and tag pairs: a DeathCollider name, a DeathCollider tag and a WallCollider name
		// must each end the game.
		foreach (string[] obstacle in new[] { new[] { "DeathCollider", "Untagged" }, new[] { "Rock", "DeathCollider" }, new[] { "WallCollider", "Untagged" } })
		{
			Game.Play(Game.Returning, RunTests.Level, "frames 1");
			// The block must be hit within 30 frames of the start.
			GameObject block = new GameObject(obstacle[0]) { tag = obstacle[1] };
			block.transform.position = new Vector3(0, 0, 5);
			block.AddComponent<Collider>().isTrigger = true;
			for (int i = 0; i < 30; i++) EngineLoop.Frame();
			Assert.True(RunTests.Movements().gameOver, obstacle[0]);
		}

		string fence = Game.Play(Game.Returning, RunTests.Level, "frames 400", "swipe up", "frames 300");
		Assert.True(RunTests.Movements().gameOver);
		Assert.InRange(GameObject.Find("PlayerParent").transform.position.z, 115, 117);

		string fall = Game.Play(Game.Returning, RunTests.Level, "frames 520", "show Quadevia", "frames 90");
		// A printed x of 0 and a negative y shows the object dropping by frame 610.
		Assert.Contains("Quadevia position (0.00, -", fall);
		Assert.True(RunTests.Movements().fallActive && RunTests.Movements().gameOver);
		Assert.Contains("Quadevia: not found", Game.Replay(RunTests.Level, "frames 700", "show Quadevia"));
	}

	[Fact]
	public void GameOverShowsOuchOrTheRegisteredTotalAndNextLoadsTheLevelSelect()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 60", "swipe left", "swipe left", "screen", "click 400 555");
		Assert.Contains("Label (0,40,800,70) OUCH!", output);
		Assert.Contains("TWEET YOUR SCORE", output);
		// scene 1 must come after OUCH!, so the click at (400, 555) on the end screen loads the
		// level select.
		Assert.Contains("scene 1", output.Substring(output.IndexOf("OUCH!")));
		Assert.Contains("<size=34>" + PlayerPrefs.GetInt("UserTotalScore") + "</size> POINTS", output);

		Game.Play(Registered, RunTests.Level, "frames 60", "swipe left", "swipe left");
		Assert.Contains("Label (0,40,800,70) OOOOPS!", Game.LastScreen());
		Assert.Contains("<size=34>" + (5000 + Points()) + "</size>", Game.LastScreen());

		// At age 13 or under the label moves to y 150, a 600x70 texture shows, and there is no
		// tweet text.
		Game.Play("{\"ints\":{\"isUserRegistered\":1},\"strings\":{\"UserAge\":\"13 or under\"}}", RunTests.Level, "frames 60", "swipe left", "swipe left");
		Assert.Contains("Label (0,150,800,70) OUCH!", Game.LastScreen());
		Assert.Contains("Texture (100,30,600,70)", Game.LastScreen());
		Assert.DoesNotContain("TWEET", Game.LastScreen());
	}

	[Fact]
	public void TheFirstWinOfCaliforniaUnlocksArizonaThenNextShowsSuccess()
	{
		string output = Game.Play(Game.Returning, Course[0], Course[1], Course[2], Course[3], Course[4], Course[5], "screen", "click 400 555");
		Assert.True(RunTests.Movements().levelWon);
		Assert.Equal(1, PlayerPrefs.GetInt("CaliforniaWon"));
		Assert.Contains("Label (10,400,750,30) You have also unlocked a new level to play", output);
		Assert.Contains("Texture (10,170,750,250)", output);
		Assert.Contains("Label (0,40,800,70) SUCCESS!", Game.LastScreen());
		Assert.DoesNotContain("unlocked", Game.LastScreen());

		// The replace gives ...5000,"CaliforniaWon":1}}, so this run is a later win.
		Game.Play(Registered.Replace("5000", "5000,\"CaliforniaWon\":1"), Course);
		Assert.Contains("Label (0,40,800,70) CONGRATS!", Game.LastScreen());
		Assert.DoesNotContain("unlocked", Game.LastScreen());
	}

	[Fact]
	public void EachShareAddsAThousandOnceALevelAndShowsItsMessageForFiveSeconds()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 60", "swipe left", "swipe left", "click 470 370", "click 470 370", "screen",
			"click 470 415", "click 470 455", "frames 300", "screen");
		// The post already counts the tweet's 1000; a total of 3000 plus points means the second
		// tweet click added nothing.
		Assert.Contains("tweet: I just scored " + Points() + " points", output);
		Assert.Contains("post: I just scored " + (1000 + Points()) + " points", output);
		Assert.Contains("OpenURL: mailto:?subject=I%20challenge%20you", output);
		Assert.Contains("Box (30,480,700,20) Your tweet was sent.", output);
		Assert.Equal(3000 + Points(), PlayerPrefs.GetInt("UserTotalScore"));
		// 300 frames at 60 a second are the five seconds after which no Box is drawn.
		Assert.DoesNotContain("Box", Game.LastScreen());
	}

	[Fact]
	public void AFirstWinOfCaliforniaOrArizonaUnlocksTheNextLevelAndGeorgiaAndLaterWinsShowSuccess()
	{
		// Tuples: scene index, won key, its stored value, and whether the first-time unlock is
		// expected.
		foreach (var win in new[] { (2, "CaliforniaWon", 0, true), (2, "CaliforniaWon", 1, false), (3, "ArizonaWon", 0, true), (4, "GeorgiaWon", 0, false) })
		{
			Game.Play("{\"ints\":{\"isUserRegistered\":1,\"" + win.Item2 + "\":" + win.Item3 + "}}", RunTests.Level);
			Application.LoadLevel(win.Item1);
			EngineLoop.Frame();
			EngineLoop.Frame();
			RunTests.Movements().proceedMessageToUser();
			Assert.Equal(1, PlayerPrefs.GetInt(win.Item2));
			Assert.Equal(win.Item4, RunTests.Movements().showUnRegisteredSuccessFirstTime);
			Assert.True(RunTests.Movements().showUnRegisteredSuccess);
		}
	}
}

/*
 * Exercises registration and score reporting against the score server, starting games from
 * stored-preference JSON or from a first launch (null) and reading PlayerPrefs and the printed
 * output. Registration is checked on Submit with a broken service URL and a working one, and at
 * start when an email is stored without a UserId. The game-over tests check the score request
 * path, leaderboard order, and the monthly total rolling into the grand total.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreServerTests
{
	/// <summary>
	/// Builds stored prefs for a registered user with email, first name and state but no UserId, so
	/// a game started from it must register.
	/// </summary>
	static string Stored(string email, string firstName, string state)
	{
		return "{\"ints\":{\"isUserRegistered\":1},\"strings\":{\"UserEmail\":\"" + email + "\",\"UserFirstname\":\"" + firstName + "\",\"UserFavloc\":\"" + state + "\"}}";
	}

	[Fact]
	public void SubmitRegistersWithTheServerShowsSuccessAndNextLoadsTheLevelSelect()
	{
		string[] details = { "click 400 250", "click 400 555", "click 170 555", "type 400 230 cy@example.org", "click 400 320", "click 400 555",
			"type 400 165 Cy", "type 400 220 Lee", "type 400 275 90210", "type 400 330 cy@example.org" };
		Game.Play(null, details);
		StartControls start = GameObject.Find("Menu").GetComponent<StartControls>();
		// Renaming the service in baseUrl makes the request fail, so the screen keeps SUBMIT and
		// UserId stays 0.
		start.baseUrl = start.baseUrl.Replace("LeaderBoardService", "Missing");
		// Clicks Submit directly and steps two frames for the request to be handled.
		GUI.click = new Vector2(400, 555);
		EngineLoop.Frame();
		EngineLoop.Frame();
		Assert.Contains("Button (270,530,300,50) SUBMIT", Game.LastScreen());
		Assert.Equal(0, PlayerPrefs.GetInt("UserId"));

		string output = Game.Play(null, details.Concat(new[] { "click 400 555", "frames 1", "screen", "click 400 555" }).ToArray());
		// Neither the encoded email nor the typed 90210 may appear in the printed output.
		Assert.DoesNotContain("cy%40example.org", output);
		Assert.DoesNotContain("90210", output);
		Assert.Contains("Label (0,210,800,70) SUCCESS!", output);
		Assert.Contains("scene 1", output);
		Assert.NotEqual(0, PlayerPrefs.GetInt("UserId"));
		Assert.Equal("cy@example.org", PlayerPrefs.GetString("UserEmail"));
	}

	[Fact]
	public void AStoredEmailWithNoUserIdIsRegisteredAgainAtStart()
	{
		Game.Play(Stored("dee@example.org", "Dee", "Utah"), "frames 1");
		Assert.NotEqual(0, PlayerPrefs.GetInt("UserId"));
	}

	[Fact]
	public void GameOverSendsTheMonthlyTotalAndTheLeaderboardListsBestFirst()
	{
		// Starts the run, waits the given frames, then turns left twice at once to end the game;
		// the longer wait earns the higher total.
		string[] dieAfter(int frames) { return new[] { "click 400 560", "click 400 560", "frames " + frames, "swipe left", "swipe left" }; }
		Game.Play(Stored("eve@example.org", "Eve", "Iowa"), dieAfter(30));
		int eve = PlayerPrefs.GetInt("UserTotalScore");
		string output = Game.Play(Stored("fay@example.org", "Fay", "Maine"), dieAfter(150));
		int fay = PlayerPrefs.GetInt("UserTotalScore");
		// The request path carries the stored UserId and the monthly total just saved.
		Assert.Contains("/score/user/" + PlayerPrefs.GetInt("UserId") + "/score/" + fay + "?brandid=1", output);
		Assert.True(fay > eve);
		// Two clicks from game over open the leaderboard, where the higher total must appear first
		// and after index 0.
		Game.Replay("click 710 560", "click 400 285");
		string board = Game.LastScreen();
		Assert.Contains("Button (0,90,800,50) LEADERBOARD", board);
		Assert.True(board.IndexOf("Fay") < board.IndexOf("Eve") && board.IndexOf("Fay") > 0);
	}

	[Fact]
	public void ANewMonthMovesTheTotalToTheGrandTotalBeforeAddingTheLevelsPoints()
	{
		// The month after the current one, wrapping 12 to 1 (for example, March gives 4), so the
		// stored month never matches now and rollover runs.
		int lastMonth = DateTime.Now.Month % 12 + 1;
		Game.Play("{\"ints\":{\"isUserRegistered\":1,\"lastUpdateMonth\":" + lastMonth + ",\"UserTotalScore\":500,\"UserGrandTotalScore\":100}}",
			"click 400 560", "click 400 560", "frames 30", "swipe left", "swipe left");
		int points = GameObject.Find("Player").GetComponent<StatusBarControl>().gamePoint;
		// The old total of 500 is added to the grand total of 100, giving 600, and the monthly
		// total restarts from this game's points.
		Assert.Equal(600, PlayerPrefs.GetInt("UserGrandTotalScore"));
		Assert.Equal(points, PlayerPrefs.GetInt("UserTotalScore"));
		Assert.Equal(DateTime.Now.Month, PlayerPrefs.GetInt("lastUpdateMonth"));
	}
}

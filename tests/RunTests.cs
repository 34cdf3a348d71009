/*
 * Drives the running scene through command strings passed to Game.Play, then checks the printed
 * screen and object dumps and the live player controller. Each test starts from the
 * returning-player state and sends the two clicks in Level to reach the run. It then feeds frames,
 * swipes, tilts, keys, clicks or raw touches. Movements looks the controller up afterwards, so it
 * reflects whatever scene the latest Play or Replay left behind.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// Two clicks at the START button's position: per StartMenuTests, the first loads the level
	/// select and the second starts the run.
	/// </summary>
	public const string Level = "click 400 560\nclick 400 560";

	/// <summary>
	/// Found by name on every call, so it returns the player of the scene built by the most recent
	/// Play or Replay.
	/// </summary>
	public static PlayerContollerMovements Movements() { return GameObject.Find("Player").GetComponent<PlayerContollerMovements>(); }

	[Fact]
	public void RunningAddsPointsShownOnTheStatusBarAndEscapeGoesToTheLevelSelect()
	{
		string output = Game.Play(Game.Returning, Level, "frames 50", "screen", "show PlayerParent", "key escape");
		Assert.Contains("Label (600,12,120,40) 7", output);
		Assert.Contains("Texture (51,25,178,14)", output);
		// After 50 frames the parent has moved 50 / 6 ≈ 8.33 along z, the same rate that gives
		// 10.00 after 60 frames.
		Assert.Contains("PlayerParent position (0.00, 0.00, 8.33)", output);
		// Carriage returns are stripped so the check holds with either line ending; escape must
		// leave scene 1 as the final output line.
		Assert.EndsWith("scene 1\n", output.Replace("\r", ""));
	}

	[Fact]
	public void ALeftTurnAtTheCornerAlignsToTheWayPointAndASecondTurnWithinAShortTimeKills()
	{
		string output = Game.Play(Game.Returning, Level, "frames 400", "swipe up", "frames 220", "swipe left", "frames 100", "show PlayerParent");
		Assert.Contains("rotation (0.00, 270.", output);
		// The left turn snaps the parent's z to 110, the corner point, instead of leaving it
		// wherever the swipe happened.
		Assert.Equal(110, GameObject.Find("PlayerParent").transform.position.z, 1);
		Assert.False(Movements().gameOver);

		// Two right swipes in immediate succession fall within the turn gap, so the second one
		// ends the game and shows OUCH!.
		Game.Play(Game.Returning, Level, "frames 60", "swipe right", "swipe right");
		Assert.True(Movements().gameOver);
		Assert.Contains("OUCH!", Game.LastScreen());
	}

	[Fact]
	public void SwipeUpJumpsFifteenAndBackAndSwipeDownSlidesForASecond()
	{
		string output = Game.Play(Game.Returning, Level, "frames 5", "show Quadevia", "swipe up", "frames 1", "show Quadevia", "frames 44", "show PlayerParent",
			"frames 60", "show Quadevia", "swipe down", "frames 1", "show Quadevia", "frames 58", "show Quadevia", "frames 4", "show Quadevia");
		// Keeps only the Quadevia dump lines and takes each one's last word, the clip name, giving
		// one entry per show in order.
		string[] clips = System.Array.ConvertAll(System.Array.FindAll(output.Split('\n'), l => l.StartsWith("Quadevia")), l => l.Substring(l.LastIndexOf(' ') + 1).Trim());
		// Slide is still playing 59 frames after the swipe down and has ended by frame 63.
		Assert.Equal(new[] { "Run", "Jump", "Run", "Slide", "Slide", "Run" }, clips);
		// Skips the 23-character prefix of the first PlayerParent dump and splits on commas, so
		// "0.00, 15.00, 7.50)" gives " 15.00" at index 1, the height near the jump's peak.
		string top = output.Substring(output.IndexOf("PlayerParent position (") + 23).Split(',')[1];
		Assert.InRange(float.Parse(top, System.Globalization.CultureInfo.InvariantCulture), 14.6f, 15.4f);
		Assert.Equal(0, GameObject.Find("PlayerParent").transform.position.y);
	}

	[Fact]
	public void TiltMovesThePlayerSidewaysAndKeepsItNearTheMarker()
	{
		// Three frames at tilt 0.5 move x to 1.50, but 30 more frames stop at 3.00, and tilting
		// the other way ends at -3.00, so sideways travel is held to 3 either side.
		string output = Game.Play(Game.Returning, Level, "tilt 0.5 0", "frames 3", "show Player", "frames 30", "show Player", "tilt -0.5 0", "frames 60", "show Player");
		Assert.Contains("Player position (1.50,", output);
		Assert.Contains("Player position (3.00,", output);
		Assert.Contains("Player position (-3.00,", output);
	}

	[Fact]
	public void PauseStopsTimeAndMutesAndAClickOnTheStripResumes()
	{
		// The click at 640 550 pauses; while paused, 30 more frames leave z at the 1.00 reached
		// before the pause.
		string output = Game.Play(Game.Returning, Level, "frames 5", "click 640 550", "frames 30", "show PlayerParent");
		Assert.True(GameObject.Find("PlayerParent").audio.mute);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("PlayerParent position (0.00, 0.00, 1.00)", output);
		// A click at 400 300 resumes, and six more frames add one unit, taking z from 1 to 2.
		Game.Replay(Level, "frames 5", "click 640 550", "click 400 300", "frames 6");
		Assert.False(GameObject.Find("PlayerParent").audio.mute);
		Assert.Equal(2, GameObject.Find("PlayerParent").transform.position.z, 3);
	}

	[Fact]
	public void TurnsFollowTheTableOfDirections()
	{
		Game.Play(Game.Returning, Level, "frames 1");
		PlayerContollerMovements movements = Movements();
		string lefts = "", rights = "";
		// turnTimeGap is reset before each call so the rapid turns are not taken as a second turn
		// inside the gap, which would end the game.
		for (int i = 0; i < 4; i++) { movements.turnTimeGap = -1; movements.turnLeft(null); lefts += movements.movementDirection; }
		for (int i = 0; i < 4; i++) { movements.turnTimeGap = -1; movements.turnRight(null); rights += movements.movementDirection; }
		// Four lefts from forward give L, B, R, F and four rights give R, B, L, F, returning to
		// forward and its rotation.
		Assert.Equal("LBRF", lefts);
		Assert.Equal("RBLF", rights);
		Assert.True(movements.rot == Quaternion.LookRotation(Vector3.forward));
		Assert.False(movements.gameOver);
	}

	[Theory]
	[InlineData(100, 6, "L")]
	[InlineData(100, 31, "F")]
	[InlineData(40, 6, "F")]
	public void ATouchIsASwipeOnlyWhenFastAndLongEnough(float distance, int frames, string direction)
	{
		Game.Play(Game.Returning, Level, "frames 60");
		for (int i = 0; i <= frames; i++)
		{
			// Began on the first frame, Moved in place in between, and Ended shifted left by
			// distance on the last frame.
			Input.touches = new[] { new Touch { phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Moved, position = new Vector2(400 - (i == frames ? distance : 0), 300) } };
			EngineLoop.Frame();
		}
		// Clears the injected touch so it does not carry into later frames.
		Input.touches = new Touch[0];
		Assert.Equal(direction, Movements().movementDirection);
	}
}

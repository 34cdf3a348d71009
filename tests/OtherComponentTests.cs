/*
 * Checks single scripts in the running level: a crab chasing the player, the tilt warning, the
 * camera rig, the camera's oblique projection and the rolling ball.
 */
using UnityEngine;
using Xunit;

public class OtherComponentTests
{
	static Transform Find(string name) { return GameObject.Find(name).transform; }

	[Fact]
	public void ACrabWithin25UnitsTurnsToThePlayerAndRunsAtItsChaserSpeed()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 240", "show CrabController", "frames 80");
		Assert.Contains("CrabController position (3.00, 0.00, 75.00) rotation (0.00, 180.00, 0.00)", output);
		Vector3 before = Find("CrabController").position;
		for (int i = 0; i < 10; i++) EngineLoop.Frame();
		Transform crab = Find("CrabController");
		// 8 units a second over 10 frames of 1/60 second each: 8 × 10 / 60 ≈ 1.333 units.
		Assert.Equal(8f * 10 / 60, Vector3.Distance(before, crab.position), 3);
		Assert.True(crab.rotation.eulerAngles.y > 180 && crab.position.x < 3);
	}

	[Fact]
	public void TheTiltWarningShowsWithin20UnitsButNotWhilePausedAndGoesWhenThePlayerEntersIt()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 1", "screen", "frames 100", "screen", "click 640 550", "screen", "click 400 300", "frames 120", "show TiltInstructionPlane");
		// Splitting on a texture drawn in every screen gives one part per screen command: at frame
		// 1, at frame 101, and after the click at (640, 550).
		string[] screens = output.Split("Texture (20,20,755,30)");
		Assert.DoesNotContain("TILT TO AVOID WATER", screens[1]);
		Assert.Contains("Label (0,0,800,500) TILT TO AVOID WATER", screens[2]);
		Assert.Contains("Texture (325,260,150,100)", screens[2]);
		Assert.DoesNotContain("TILT TO AVOID WATER", screens[3]);
		Assert.Contains("TiltInstructionPlane: not found", output);
	}

	[Fact]
	public void TheCameraRigKeepsThePlayersPositionAndFacing()
	{
		Game.Play(Game.Returning, RunTests.Level, "frames 100", "swipe right", "frames 40");
		Transform rig = Find("CameraRig"), player = Find("PlayerParent");
		Assert.Equal(0, Vector3.Distance(rig.position, player.position), 4);
		Assert.Equal(1, Vector3.Dot(rig.forward, player.forward), 4);
		// After the right swipe the rig, like the player, faces +x.
		Assert.Equal(1, Vector3.Dot(rig.forward, Vector3.right), 3);
	}

	[Fact]
	public void TheCamerasProjectionTakesTheWaterPlaneAsItsNearPlane()
	{
		Game.Play(Game.Returning, RunTests.Level, "frames 30");
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		foreach (Vector3 point in new[] { new Vector3(3, -1, 30), new Vector3(-4, -1, 12) })
		{
			Vector3 view = camera.worldToCameraMatrix.MultiplyPoint(point);
			Vector4 clip = camera.projectionMatrix * new Vector4(view.x, view.y, view.z, 1);
			// A clip z equal to -w is NDC depth -1, the near plane, so both points at y -1 lie on
			// it.
			Assert.Equal(0, (clip.z + clip.w) / clip.w, 4);
		}
	}

	[Fact]
	public void TiltPushesTheBallWhichTurnsByTheDistanceItRolls()
	{
		string output = Game.Play(Game.Returning, RunTests.Level, "frames 10", "show Ball", "tilt 0 -0.5", "frames 60");
		Assert.Contains("Ball position (100.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00)", output);
		Transform ball = Find("Ball");
		float rolled = ball.position.x - 100;
		Assert.True(rolled > 1 && ball.GetComponent<Rigidbody>().velocity.x > 0);
		// One turn per π units rolled, turning negatively about z: rolled 2 gives 2/π × 360 ≈
		// 229.2°, read back as 130.8°.
		Assert.Equal((360 - rolled / Mathf.PI * 360 % 360 + 360) % 360, ball.rotation.eulerAngles.z, 1);
	}
}

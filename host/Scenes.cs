// The five scenes, by the index that Application.LoadLevel uses, with the objects, components and
// Inspector values that the scripts expect. Every texture field gets one blank placeholder (missing art).
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static readonly Texture2D blank = new Texture2D(1, 1);
	static readonly GUISkin skin = new GUISkin();

	/// <summary>
	/// Builders by scene index: 0 the start menu, 1 level select, 2 to 4 the same course.
	/// EngineLoop.Load sets Application.loadedLevel before calling the builder, so Level reads 2, 3
	/// or 4 there and gives levelNumber 1, 2 or 3.
	/// </summary>
	public static readonly Action[] all = { StartMenu, LevelSelect, Level, Level, Level };

	/// <summary>
	/// The position is set as local after parenting, so under a parent it is an offset from that
	/// parent.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = position;
		return g;
	}

	/// <summary>
	/// Runs AddComponent, then fills public instance fields that are still null: a field that can
	/// hold a Texture2D takes the shared blank, a Texture2D[] a one-item array of it, and a GUISkin
	/// the shared skin; other fields stay null.
	/// </summary>
	static T Add<T>(GameObject g) where T : Component
	{
		T c = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Value-type fields box to non-null, so they are skipped, as are fields that a
			// script's initializer already set.
			if (f.GetValue(c) != null) continue;
			// Fields typed Texture, Object or object match too, since Texture2D derives from them.
			if (f.FieldType.IsAssignableFrom(typeof(Texture2D))) f.SetValue(c, blank);
			else if (f.FieldType == typeof(Texture2D[])) f.SetValue(c, new[] { blank });
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, skin);
		}
		return c;
	}

	/// <summary>
	/// Every box also gets a Renderer, so the host's show command reports it as on or off.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger, GameObject parent = null)
	{
		GameObject g = Obj(name, position, parent);
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		g.AddComponent<Renderer>();
		return g;
	}

	static void StartMenu()
	{
		GameObject menu = Obj("Menu", Vector3.zero);
		Add<StartControls>(menu);
		Add<GameFlowController>(menu);
		Obj("Instruction", new Vector3(0, 10, 0)).AddComponent<Renderer>();
	}

	static void LevelSelect()
	{
		GameObject select = Obj("LevelSelect", Vector3.zero);
		// The selector is a separate empty object at the origin that LevelScript is handed.
		Add<LevelScript>(select).levelSelector = Obj("LevelSelector", Vector3.zero);
		Add<StartControls>(select);
		GameObject dots = Obj("Dots", new Vector3(0, -3, 0));
		for (int i = 1; i <= 3; i++)
		{
			// Dots 1 to 3 sit at local x -1, 0 and 1 under Dots; the first is scaled 0.5, the
			// other two 0.3.
			GameObject dot = Obj(i.ToString(), new Vector3(i - 2, 0, 0), dots);
			dot.transform.localScale = Vector3.one * (i == 1 ? .5f : .3f);
			dot.AddComponent<Renderer>();
		}
		foreach (string region in new[] { "Arizona", "Georgia" })
		{
			Obj(region, Vector3.zero).AddComponent<Renderer>();
			// Each region has a visible object and an Unlock one whose renderer starts disabled.
			Obj(region + "Unlock", Vector3.zero).AddComponent<Renderer>().enabled = false;
		}
	}

	/// One course for the three levels: pick-ups, a sand castle and a crab ahead on +z, a fall to jump over,
	/// a corner with a fence straight on, and the level's end after a left turn.
	static void Level()
	{
		GameObject parent = Obj("PlayerParent", Vector3.zero);
		parent.AddComponent<AudioSource>();
		GameObject player = Obj("Player", Vector3.zero, parent, "Player");
		// Every course box below is built as a trigger, so EngineLoop.Physics sends the player's
		// first overlap with each one to OnTriggerEnter on both objects.
		player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		PlayerContollerMovements movements = Add<PlayerContollerMovements>(player);
		movements.moveSpeed = 10;
		movements.chaserSpeed = 8;
		movements.levelNumber = Application.loadedLevel - 1;
		Add<PlayerControls>(player);
		Add<StatusBarControl>(player);
		Add<StartControls>(player);
		Add<SocialToolManager>(player);
		GameObject character = Obj("Quadevia", Vector3.zero, player);
		Add<JumpSlide>(character);
		character.AddComponent<Animation>();
		character.AddComponent<Renderer>();
		Obj("Marker", Vector3.zero, parent);

		GameObject water = Obj("Water", new Vector3(0, -1, 0));
		water.AddComponent<Renderer>();
		GameObject rig = Obj("CameraRig", Vector3.zero);
		FollowTransform follow = Add<FollowTransform>(rig);
		follow.targetTransform = parent.transform;
		follow.faceForward = true;
		GameObject camera = Obj("Main Camera", new Vector3(0, 5, -10), rig);
		camera.AddComponent<Camera>();
		Add<ObliqueNear>(camera).plane = water.transform;
		Obj("GameOver", new Vector3(0, 20, 0)).AddComponent<Renderer>();

		GameObject planes = Obj("Instructionplanes", Vector3.zero);
		PopUpWarning warning = Add<PopUpWarning>(Box("TiltInstructionPlane", new Vector3(0, 0, 35), new Vector3(4, 1, 1), true, planes));
		warning.xPosition = 325;
		warning.yPosition = 250;

		string[] pickUps = { "VSmallTomatoCollider", "VCapsicumCollider", "VWhiteOnionCollider", "VCheeseCollider", "VMelonCollider", "VCabbageCollider", "VOnionCollider", "VBigTomatoCollider" };
		// Pick-ups sit at z = 10 + 3i: 10, 13, and so on up to 31 for the eighth, all before the
		// warning plane at z 35.
		for (int i = 0; i < pickUps.Length; i++) Box(pickUps[i], new Vector3(0, 0, 10 + 3 * i), new Vector3(2, 2, 2), true);
		Box("SandCastleCollider", new Vector3(0, 0, 45), new Vector3(2, 2, 2), true);
		GameObject crab = Box("CrabController", new Vector3(3, 0, 75), new Vector3(3, 2, 3), true);
		// Faces -z, back towards the start.
		crab.transform.rotation = Quaternion.LookRotation(Vector3.back);
		Add<CrabScript>(crab);
		Box("FallCollider", new Vector3(0, 0, 80), new Vector3(6, 2, 4), true);
		Obj("WayPoint", new Vector3(0, 0, 110), null, "WayPoint");
		// The fence stands straight on past the waypoint at z 110, and the level-won wall lies 25
		// units to its left (-x).
		Box("Fence", new Vector3(0, 0, 118), new Vector3(10, 4, 2), true);
		Box("WallColliderLevelWon", new Vector3(-25, 0, 110), new Vector3(2, 10, 20), true);

		GameObject ball = Box("Ball", new Vector3(100, 0, 0), Vector3.one, false);
		Add<RollABall>(ball).speed = 600;
	}
}

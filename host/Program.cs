// The host: plays Unity's part. It starts the game at scene 0, runs the frame loop and takes typed
// commands, one a line (see the README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main() { Run(Console.In, Console.Out); }

	/// Starts the game and carries out the commands until quit, the end of the input, or Application.Quit.
	public static void Run(TextReader input, TextWriter output)
	{
		Debug.output = output;
		EngineLoop.scenes = Scenes.all;
		EngineLoop.Start(0);
		int scene = -1;
		Action frame = () =>
		{
			if (EngineLoop.quit) return;
			EngineLoop.Frame();
			if (scene != Application.loadedLevel) output.WriteLine("scene " + (scene = Application.loadedLevel));
			if (EngineLoop.quit) output.WriteLine("quit");
		};
		frame();
		string line;
		while (!EngineLoop.quit && (line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
			switch (words[0])
			{
				case "frames":
					for (int i = (int)number(1); i > 0; i--) frame();
					break;
				case "click":
					GUI.click = Layout(number(1), number(2));
					frame();
					break;
				case "type":
					GUI.typeAt = Layout(number(1), number(2));
					GUI.typed = string.Join(" ", words.Skip(3));
					frame();
					break;
				case "swipe":
					Swipe(words[1], frame);
					break;
				case "tilt":
					Input.acceleration = new Vector3(number(1), number(2), 0);
					break;
				case "key":
					Input.keysDown.Add(KeyCode.Escape);
					frame();
					break;
				case "screen":
					foreach (GUI.Item item in GUI.drawn) output.WriteLine(Shorten(item.ToString()));
					break;
				case "show":
					output.WriteLine(Show(string.Join(" ", words.Skip(1))));
					break;
				case "prefs":
					foreach (string pref in PlayerPrefs.Dump()) output.WriteLine(Shorten(pref));
					break;
				case "quit":
					return;
				default:
					output.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	/// From the 800x600 layout that the scripts' rects use to the screen.
	static Vector2 Layout(float x, float y) { return new Vector2(x * Screen.width / 800, y * Screen.height / 600); }

	/// A touch that begins at the screen's centre and ends 100 px away 0.1 s (six frames) later.
	static void Swipe(string direction, Action frame)
	{
		Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
		Vector2 step = direction == "left" ? new Vector2(-100, 0) : direction == "right" ? new Vector2(100, 0)
			: direction == "up" ? new Vector2(0, 100) : new Vector2(0, -100);
		for (int i = 0; i <= 6; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == 6 ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2(centre.x + step.x * i / 6, centre.y + step.y * i / 6) } };
			frame();
		}
		Input.touches = new Touch[0];
	}

	static string Show(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) return name + ": not found";
		Renderer renderer = g.GetComponent<Renderer>();
		Animation animation = g.GetComponent<Animation>();
		return name + " position " + g.transform.position + " rotation " + g.transform.rotation.eulerAngles + " scale " + g.transform.localScale
			+ " renderer " + (renderer == null ? "none" : renderer.enabled ? "on" : "off")
			+ " clip " + (animation == null || animation.playingClip == null ? "none" : animation.playingClip);
	}

	static string Shorten(string text)
	{
		text = text.Replace("\n", "\\n");
		return text.Length > 120 ? text.Substring(0, 117) + "..." : text;
	}
}

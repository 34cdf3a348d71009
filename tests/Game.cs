using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;

/// Drives the game as a user does: the host's scenes, frame loop and typed commands, with the score server
/// stand-in on a loopback port that the game reaches through its proxy setting.
public static class Game
{
	/// PlayerPrefs after a first launch: the start menu shows START.
	public const string Returning = "{\"ints\":{\"isUserRegistered\":1}}";

	static readonly WebApplication server = StartServer();

	static WebApplication StartServer()
	{
		WebApplication app = LeaderBoardServer.App.Build(new[] { "--urls", "http://127.0.0.1:0" });
		app.StartAsync().GetAwaiter().GetResult();
		HttpClient.DefaultProxy = new WebProxy(app.Urls.First());
		return app;
	}

	/// Runs the commands from a start with the given PlayerPrefs (JSON, or none: a first launch) and
	/// returns what the host printed; the scene stays for the test to look at.
	public static string Play(string prefs, params string[] commands)
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs ?? "{}");
		return Replay(commands);
	}

	/// A second start that sees the PlayerPrefs that the last run left.
	public static string Replay(params string[] commands)
	{
		GC.KeepAlive(server);
		StringWriter output = new StringWriter();
		Host.Run(new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	/// What the GUI drew in the last frame, as the screen command prints it.
	public static string LastScreen() { return string.Join("\n", GUI.drawn); }
}

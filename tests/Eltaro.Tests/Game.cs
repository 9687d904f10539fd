using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the player does, from scene 0 on a profile (fresh, or the given lines), and keeps what it printed.
public class Game : IDisposable
{
	/// <summary>
	/// A new file name per Game, so no two tests ever share a profile; Dispose deletes it.
	/// </summary>
	public readonly string prefs = Path.Combine(Path.GetTempPath(), "eltaro-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	public readonly List<string> output = new List<string>();
	// The studio server replacement, on a free loopback port; every request of the game goes to it.
	public static readonly StudioServer server;

	static Game()
	{
		// Port 0 lets the OS pick a free loopback port. The listener is stopped at once so that
		// StudioServer can bind that same port.
		System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		free.Start();
		int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server = new StudioServer(port);
		server.Start();
		WWW.server = "http://127.0.0.1:" + port;
	}

	public Game(params string[] profile)
	{
		// With no lines no file is written, and the game starts on a fresh profile.
		if (profile.Length > 0)
			File.WriteAllLines(prefs, profile);
		Engine.Output = output.Add;
		Player.Start(prefs);
	}

	// Quits and starts again on the same profile.
	public void Restart()
	{
		Player.End();
		output.Clear();
		Player.Start(prefs);
	}

	public static string Md5(string s) { return new GameManager().Md5Sum(s); }

	// Runs the commands, one a line; no exception may be printed.
	public Game Do(string script)
	{
		foreach (string line in script.Split('\n'))
			Player.Command(line);
		// This checks all output kept so far, so an exception from an earlier command also fails
		// here.
		Assert.DoesNotContain(output, line => line.StartsWith("[exception]"));
		return this;
	}

	public GameManager GM { get { return GameObject.Find("GameManager").GetComponent<GameManager>(); } }
	public DataManager DM { get { return GM.DM; } }

	// The profile as written on quit.
	public Dictionary<string, string> Saved()
	{
		// The player is ended first so that the profile is written out before it is read back.
		Player.End();
		Dictionary<string, string> saved = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(prefs))
			saved[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		return saved;
	}

	public void Dispose()
	{
		Engine.Shutdown();
		File.Delete(prefs);
	}
}

// Test helper: a fresh game started as the host starts it, with its own saved preferences.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	public readonly StringWriter output = new StringWriter();
	public readonly GameHost host;

	public Game(bool keepPrefs = false)
	{
		Debug.quiet = true;
		if (!keepPrefs) PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		host = new GameHost(output);
		host.Start();
	}

	/// <summary>Runs typed commands as the host reads them; returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		var start = output.GetStringBuilder().Length;
		foreach (var line in lines) host.Execute(line);
		return output.ToString().Substring(start);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
}

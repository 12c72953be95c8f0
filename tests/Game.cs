// Test helper: a fresh game started as the host starts it, with its own saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
		FreshStatics();
		// No request goes to the addresses written in the code: the server setting points at this
		// machine (at the server stand-in where a test starts one).
		if (WWW.server == null) WWW.server = "http://127.0.0.1:9";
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

	static List<(FieldInfo field, object value)> statics;

	/// <summary>Each game is a new launch of the app: the scripts' static fields get back the values they
	/// had before the first game ran (collections their first contents).</summary>
	static void FreshStatics()
	{
		if (statics == null)
			statics = typeof(GameManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral).Select(f => (f, Copy(f.GetValue(null)))).ToList();
		foreach (var (field, value) in statics)
		{
			if (!field.IsInitOnly) field.SetValue(null, Copy(value));
			else if (value is IDictionary d) { var target = (IDictionary) field.GetValue(null); target.Clear(); foreach (DictionaryEntry e in d) target[e.Key] = e.Value; }
			else if (value is IList l && !(value is Array)) { var target = (IList) field.GetValue(null); target.Clear(); foreach (var e in l) target.Add(e); }
		}
	}

	static object Copy(object value)
	{
		if (value is ICloneable c && !(value is string)) return c.Clone();
		if (value is IDictionary || (value is IList && !(value is Array)))
		{
			var copy = Activator.CreateInstance(value.GetType());
			if (value is IDictionary d) foreach (DictionaryEntry e in d) ((IDictionary) copy)[e.Key] = e.Value;
			else foreach (var e in (IList) value) ((IList) copy).Add(e);
			return copy;
		}
		return value;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
}

// The host's part of the engine: it loads the scenes, runs frames and turns typed commands into
// what the device would deliver (button presses, time passing, network state).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
	public class GameHost
	{
		public const int FramesPerSecond = 30;
		/// <summary>Time a press takes before the next command, as a player's finger would.</summary>
		public const float PressSeconds = 1.1f;
		readonly Dictionary<string, Action<string>> commands = new Dictionary<string, Action<string>>();
		public readonly TextWriter output;
		public bool Quit;

		public GameHost(TextWriter output)
		{
			this.output = output;
			commands["click"] = arg => Press(FindReceiver<GUIClickEventReceiver>(r => r.clickType.ToString() == arg, "button " + arg));
			commands["store"] = arg => Press(FindReceiver<StoreEventListener>(r => r.clickType.ToString() == arg, "store button " + arg));
			commands["tap"] = arg => Press(GameObject.Find(arg), "object " + arg);
			commands["wait"] = arg => Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
			commands["offline"] = arg => { Application.online = arg != "on"; output.WriteLine("network " + (Application.online ? "on" : "off")); };
			commands["type"] = Type;
			commands["show"] = arg => Show();
			commands["quit"] = arg => { Quit = true; };
			RunCommands.Register(this);
			StoreCommands.Register(this);
		}

		public void Add(string name, Action<string> command) { commands[name] = command; }

		public IEnumerable<string> CommandNames() { return commands.Keys; }

		/// <summary>A new engine: splash scene, its coroutines, then the main scene once it is let in.</summary>
		public void Start()
		{
			Engine.Reset();
			// The setting START_OFFLINE=1 starts the device without a network.
			Application.online = Environment.GetEnvironmentVariable("START_OFFLINE") != "1";
			Engine.scenes[MainScene.Name] = MainScene.Build;
			Engine.LoadScene(SplashScene.Name, SplashScene.Build);
			for (int i = 0; i < 60 * FramesPerSecond && Engine.loadedScene != MainScene.Name; i++) Engine.Frame();
			Wait(1f);
		}

		public void Execute(string line)
		{
			var parts = line.Trim().Split(new[] { ' ' }, 2);
			var arg = parts.Length > 1 ? parts[1].Trim() : "";
			if (!commands.TryGetValue(parts[0], out var command))
			{
				output.WriteLine("unknown command: " + parts[0]);
				return;
			}
			try { command(arg); }
			catch (Exception e) { output.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
			if (Application.isQuitting) Quit = true;
		}

		public void Wait(float seconds)
		{
			int frames = Math.Max(1, (int) Math.Round(seconds * FramesPerSecond));
			for (int i = 0; i < frames; i++) Engine.Frame();
		}

		/// <summary>The receiver on screen (active) for that button, or else a hidden one to report.</summary>
		T FindReceiver<T>(Func<T, bool> match, string what) where T : Component
		{
			var all = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<T>(true)).Where(match).ToList();
			var shown = all.FirstOrDefault(r => r.gameObject.activeInHierarchy);
			if (shown == null) output.WriteLine(all.Count == 0 ? "no " + what + " in the scene" : what + " is not on screen");
			return shown;
		}

		void Press(Component receiver) { if (receiver != null) Press(receiver.gameObject, receiver.name); }

		void Press(GameObject target, string what)
		{
			if (target == null)
			{
				output.WriteLine(what + " is not on screen");
				return;
			}
			target.SendMessage("OnClick");
			Wait(PressSeconds);
		}

		/// <summary>`type <label> <text>`: the text typed into a label on screen, as the keyboard would.</summary>
		void Type(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			var label = GameObject.Find(parts[0])?.GetComponent<UILabel>();
			if (label == null) output.WriteLine("label " + parts[0] + " is not on screen");
			else label.text = parts.Length > 1 ? parts[1] : "";
		}

		/// <summary>Prints the active panels with the texts of their active labels and their toggles that
		/// are on, then what the scripts' OnGUI drew.</summary>
		public void Show()
		{
			foreach (var root in Engine.Roots())
				foreach (var panel in root.GetComponentsInChildren<UIPanel>())
				{
					var labels = panel.GetComponentsInChildren<UILabel>()
						.Where(l => NGUITools.FindInParents<UIPanel>(l.gameObject) == panel && !string.IsNullOrEmpty(l.text))
						.Select(l => l.name + "=" + l.text);
					var toggles = panel.GetComponentsInChildren<UIToggle>()
						.Where(t => NGUITools.FindInParents<UIPanel>(t.gameObject) == panel && t.value).Select(t => t.name + "=on");
					output.WriteLine("[" + panel.name + "] " + string.Join(" | ", labels.Concat(toggles)));
				}
			if (GUI.drawn.Count > 0) output.WriteLine("[GUI] " + string.Join(" | ", GUI.drawn));
		}
	}
}

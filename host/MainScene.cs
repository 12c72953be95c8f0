// The main scene (MainScene_UI_No_Turns_DordaRel) as the editor's scene holds it, built in code:
// one object per manager, the UI panels, the run's objects and the prefabs, wired as the inspector
// would. Each part of the game builds its own objects in its own file (MainScene.*.cs), then wires
// what it needs from the other parts. Objects wake (Awake) in the order they are made here.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		public const string Name = "MainScene_UI_No_Turns_DordaRel";
		/// <summary>The UI root that holds every panel.</summary>
		public static Transform ui;
		public static DataManager data;
		public static GoogleAnalyticsV3 analytics;
		public static GameManager game;
		public static GUIManager gui;

		public static void Build()
		{
			var camera = Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
			camera.gameObject.AddComponent<AudioListener>();
			ui = Obj("UI Root").transform;
			data = Add<DataManager>("DataManager");
			analytics = Add<GoogleAnalyticsV3>("GoogleAnalytics");
			BuildData();
			game = Add<GameManager>("GameManager");
			game.GA = analytics;
			gui = Add<GUIManager>("GUIManager");
			BuildMenus();
			BuildRun();
			BuildStore();
			BuildSocial();
			WireData();
			WireMenus();
			WireRun();
			WireSocial();
		}
	}
}

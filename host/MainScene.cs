// The main scene (MainScene_UI_No_Turns_DordaRel) as the editor's scene holds it, built in code:
// one object per manager, the UI panels, the run's objects and the prefabs, wired as the inspector
// would. Each part of the game builds its own objects in its own file (MainScene.*.cs).
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		public const string Name = "MainScene_UI_No_Turns_DordaRel";
		/// <summary>The UI root that holds every panel.</summary>
		public static Transform ui;

		public static void Build()
		{
			var camera = Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
			camera.gameObject.AddComponent<AudioListener>();
			ui = Obj("UI Root").transform;
			BuildData();
			BuildMenus();
			BuildRun();
			BuildStore();
			BuildSocial();
		}
	}
}

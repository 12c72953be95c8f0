// The splash scene as the editor's scene holds it: the loader and its (hidden) splash image.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static class SplashScene
	{
		public const string Name = "Splash";

		public static void Build()
		{
			var loader = Add<LoadMainSceneFromSplash>("SplashLoader");
			loader.splash = Obj("Splash", loader.transform, false);
			loader.splash.AddComponent<UITexture>();
		}
	}
}

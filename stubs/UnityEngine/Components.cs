// Stand-in for the game engine (UnityEngine): camera, sound listener, animation, renderers, textures
// and the immediate-mode GUI. Nothing is drawn or heard; they keep the state the scripts set, and
// GUI the labels drawn in the last frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static Camera mainCamera;
		/// <summary>The scene's camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				if (mainCamera) return mainCamera;
				foreach (var root in Engine.Roots())
					foreach (var c in root.GetComponentsInChildren<Camera>())
						if (c.tag == "MainCamera") return mainCamera = c;
				return null;
			}
		}
	}

	public class AudioListener : Behaviour { }

	/// <summary>What physics hands to OnTriggerEnter (the host's run commands deliver it).</summary>
	public class Collider : Component { }

	public class AudioClip : Object { }

	public class Animation : Behaviour
	{
		public string clip;
		public readonly List<string> queued = new List<string>();
		public bool Play() { return Play(clip ?? "Default"); }
		public bool Play(string animation) { clip = animation; queued.Clear(); return true; }
		public void PlayQueued(string animation) { queued.Add(animation); }
		public void Stop() { clip = null; queued.Clear(); }
		public bool IsPlaying(string animation) { return clip == animation; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material sharedMaterial;
		public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material()); } set { sharedMaterial = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class GUIStyle { }

	public static class GUI
	{
		/// <summary>The labels OnGUI drew in the last frame (the host's `show` prints them).</summary>
		public static readonly List<string> drawn = new List<string>();
		public static void Label(Rect position, string text) { drawn.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(text); }
	}
}

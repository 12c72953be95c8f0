// Helpers to build scenes in code as the editor's scene file would hold them.
using UnityEngine;

namespace Host
{
	public static class SceneKit
	{
		public static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.SetActive(active);
			return go;
		}

		public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		/// <summary>A panel: an object with a UIPanel, which `show` lists when it is active.</summary>
		public static GameObject Panel(string name, Transform parent, bool active = false)
		{
			var go = Obj(name, parent, active);
			go.AddComponent<UIPanel>();
			return go;
		}

		public static UILabel Label(string name, Transform parent, string text = "")
		{
			var label = Add<UILabel>(name, parent);
			label.text = text;
			return label;
		}

		/// <summary>A menu button with its sprite and the receiver for that click type.</summary>
		public static GUIClickEventReceiver Button(ClickType type, Transform parent, string name = null)
		{
			var go = Obj(name ?? "Btn_" + type, parent);
			go.AddComponent<UISprite>();
			go.AddComponent<UIButton>();
			var receiver = go.AddComponent<GUIClickEventReceiver>();
			receiver.clickType = type;
			return receiver;
		}

		/// <summary>A character body with the clothes GameCostume switches: 6 shirts, 5 pants, 1 shoe mesh.</summary>
		public static GameCostume Costumed(GameObject body)
		{
			var costume = body.AddComponent<GameCostume>();
			costume.Shirt_Type = Meshes("Shirt_", 6, body.transform);
			costume.Pant_Type = Meshes("Pant_", 5, body.transform);
			costume.Shoe_Type = Meshes("Shoe_", 1, body.transform);
			return costume;
		}

		static GameObject[] Meshes(string prefix, int count, Transform parent)
		{
			var meshes = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				meshes[i] = Obj(prefix + i, parent, false);
				meshes[i].AddComponent<SkinnedMeshRenderer>();
			}
			return meshes;
		}

		public static StoreEventListener StoreButton(StoreEventType type, Transform parent, string name = null)
		{
			var go = Obj(name ?? "Btn_" + type, parent);
			go.AddComponent<UISprite>();
			var listener = go.AddComponent<StoreEventListener>();
			listener.clickType = type;
			return listener;
		}
	}
}

// Stand-in for the UI plug-in (NGUI): plain data holders with the members the game's scripts call.
// Nothing is drawn; the host's `show` command prints the labels' texts.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public string text = "";
	public NGUIText.Alignment alignment = NGUIText.Alignment.Left;
}

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }
	public Flip flip = Flip.Nothing;
}

public class UISprite : UIBasicSprite
{
	public string spriteName = "";
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
}

public class UIToggle : MonoBehaviour
{
	public int group;
	/// <summary>On Value Change: called each time the value changes, set by a press or by a script.</summary>
	public System.Action onChange;
	bool state;

	/// <summary>A grouped toggle goes off only when another of its group goes on.</summary>
	public bool value
	{
		get { return state; }
		set { if (group == 0 || value) Set(value); }
	}

	void Set(bool on)
	{
		if (state == on) return;
		// One of a group on: the others go off first.
		if (on && group != 0)
			foreach (var root in Engine.Roots())
				foreach (var other in root.GetComponentsInChildren<UIToggle>(true))
					if (other != this && other.group == group) other.Set(false);
		state = on;
		if (onChange != null) onChange();
	}

	/// <summary>A press turns the toggle.</summary>
	void OnClick()
	{
		value = !value;
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
}

public class UIGrid : MonoBehaviour
{
	public void Reposition() { }
	public Transform GetChild(int index) { return transform.GetChild(index); }
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();
	/// <summary>Called when a drag of the view ends (the host's drag of the carousel).</summary>
	public OnDragNotification onDragFinished;
	public void ResetPosition() { }
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;
	public void CenterOn(Transform target) { centeredObject = target == null ? null : target.gameObject; }
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;

	/// <summary>Springs the panel to the target position; here it moves there at once.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		var sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		go.transform.localPosition = pos;
		return sp;
	}
}

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (var t = go == null ? null : go.transform; t != null; t = t.parent)
		{
			var c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}
}

using UnityEngine;

public class FixGUITextCS : MonoBehaviour {
	public string English_Text;
	public string Arabic_text;

	public static string Arabic_txt(string text) { return text; }
}

using UnityEngine;

public class Fix3dTextCS : MonoBehaviour {
	public string text;
	public string LabelID;

	public static string Arabic(string text, UILabel label) { return text; }
	public static string NoLang(string text) { return text; }
}

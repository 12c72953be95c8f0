using UnityEngine;
using ArabicSupport;

/// <summary>
/// Holds a label's English and Arabic texts, which the settings screen puts on the label.
/// </summary>
public class FixGUITextCS : MonoBehaviour {
	public string English_Text;
	public string Arabic_text;

	public static string Arabic_txt(string text) {
		return ArabicFixer.Fix(text);
	}
}

using UnityEngine;
using ArabicSupport;

/// <summary>
/// Sits on a label. Text given to it shows on the label; a LabelID shows that id's localized text
/// every frame while the component is enabled.
/// </summary>
public class Fix3dTextCS : MonoBehaviour {
	public string LabelID;
	private string shownText;

	public string text {
		get { return shownText; }
		set {
			shownText = value;
			GetComponent<UILabel>().text = value;
		}
	}

	void Update() {
		if (!string.IsNullOrEmpty(LabelID))
			GetComponent<UILabel>().text = Localized(LabelID);
	}

	static bool IsArabic() {
		return ((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() == "Arabic";
	}

	/// <summary>The current language's text for a Localization id, ready for display.</summary>
	public static string Localized(string id) {
		return IsArabic() ? ArabicFixer.Fix(LocalizationXML.Arabic_Dic[id]) : LocalizationXML.English_Dic[id];
	}

	/// <summary>The text in display order when the language is Arabic; otherwise unchanged.</summary>
	public static string Arabic(string text, UILabel label) {
		return IsArabic() ? ArabicFixer.Fix(text) : text;
	}

	/// <summary>Text of any language (e.g. a player's name), put in display order whatever the setting.</summary>
	public static string NoLang(string text) {
		return ArabicFixer.Fix(text);
	}
}

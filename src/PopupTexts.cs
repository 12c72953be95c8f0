/*
 * Gives the popups their texts by looking up a fixed key, equal to the method's name, through
 * Fix3dTextCS.Localized on every call, so nothing is cached here.
 */
using UnityEngine;

/// <summary>
/// The popups' texts in the current language, from the Localization file.
/// </summary>
public class PopupTexts : MonoBehaviour {
	public static PopupTexts instance;

	void Awake() {
		// The component that awoke last becomes instance, and callers reach the texts through it;
		// it stays null until some Awake has run.
		instance = this;
	}

	public string LevelNum() { return Fix3dTextCS.Localized("LevelNum"); }
	public string MissionCompleted() { return Fix3dTextCS.Localized("MissionCompleted"); }
	public string PurchaseFailed() { return Fix3dTextCS.Localized("PurchaseFailed"); }
	public string PurchaseSuccessfull() { return Fix3dTextCS.Localized("PurchaseSuccessfull"); }
	public string Store_Offline() { return Fix3dTextCS.Localized("Store_Offline"); }
	public string Store_Select() { return Fix3dTextCS.Localized("Store_Select"); }
	public string Store_Selected() { return Fix3dTextCS.Localized("Store_Selected"); }
	public string YouhaveText() { return Fix3dTextCS.Localized("YouhaveText"); }
}

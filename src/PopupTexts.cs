using UnityEngine;

public class PopupTexts : MonoBehaviour {
	public static PopupTexts instance;

	public string LevelNum() { return ""; }
	public string MissionCompleted() { return ""; }
	public string PurchaseFailed() { return ""; }
	public string PurchaseSuccessfull() { return ""; }
	public string Store_Offline() { return ""; }
	public string Store_Select() { return ""; }
	public string Store_Selected() { return ""; }
	public string YouhaveText() { return ""; }
}

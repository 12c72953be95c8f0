/*
 * Handles a popup's two buttons: Yes publishes the configured click type through the static _Click
 * and hides both objects, while No hides only the popup.
 */
using UnityEngine;

public class popUpAction : MonoBehaviour {
	public GameObject No_Go;
	public GameObject popup_GO;
	public GameObject Yes_Btn_Go;
	public ClickType _clikListener;
	
	public static ClickType _Click;
	
	public popUpAction(){ }
	public static popUpAction instance = null;
	
	private void activateObject(GameObject obj, bool activate) {
		// Null targets are skipped, so unassigned Inspector fields are simply ignored.
		if(obj != null) {
			InfiniteRunnerStarterPackUtility.ActiveRecursively(obj.transform, activate);
		}
	}
	
	public  void Yes_btn(){
		_Click =_clikListener;
		activateObject(No_Go, false);
		activateObject(popup_GO, false);
	}
	public void No_btn(){
		
		activateObject(popup_GO, false);
	}
	
	
	void Awake () {
		instance = this;	
	}
}

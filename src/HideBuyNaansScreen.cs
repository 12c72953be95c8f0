using UnityEngine;

public class HideBuyNaansScreen : MonoBehaviour {

	public GameObject hideBuyNaansScreen ;
	// Use this for initialization
	
	void OnEnable()
	{ 
		// Enabling this object hides the assigned screen, so the field must be assigned.
		hideBuyNaansScreen.SetActive(false );		
		// Hidden this way the popup no longer counts as the open one.
		if(GUIManager.PopupObject==hideBuyNaansScreen)
		{
			GUIManager.ispopupOn=false;
			GUIManager.PopupObject=null;
		}
			
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class HideBuyNaansScreen : MonoBehaviour {

	public GameObject hideBuyNaansScreen ;
	// Use this for initialization
	
	void OnEnable()
	{ 
		// Enabling this object hides the assigned screen, so the field must be assigned.
		hideBuyNaansScreen.SetActive(false );		
			
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

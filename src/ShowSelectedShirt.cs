/*
 * Refreshes the glow and tick markers on the ShirtSelect child tiles when enabled and after each
 * shirt tile click.
 */
using UnityEngine;

public class ShowSelectedShirt : MonoBehaviour {
	
	void OnEnable () {
		GlowSelectedShirt ();
	}
	
	/// <summary>
	/// Does nothing without a store instance. Otherwise a child glows when its Shirt_ID equals the
	/// applied shirt, and shows its tick when "ShirtBought_&lt;id&gt;" is non-zero.
	/// </summary>
	public void GlowSelectedShirt(){

		if (StoreViewCustomCharacter.instance == null) {
			return;
			
		}

		int currentShirt = StoreViewCustomCharacter.instance.GetCurrentAppliedShirt ();
		for(int i = 0; i < transform.childCount ; i++)
		{
			Transform child = transform.GetChild(i);
			ShirtSelect p = child.GetComponent<ShirtSelect>();
			if (p != null) {
				if(currentShirt == ((int)p.Shirt_ID)){
					child.FindChild("Glow").gameObject.SetActive(true);
				}
				else{
					child.FindChild("Glow").gameObject.SetActive(false);
				}
				
				if (PlayerPrefs.GetInt("ShirtBought_"+((int)p.Shirt_ID),0) == 0)
				{
					child.FindChild("Tick").gameObject.SetActive(false);
				}
				else
				{
					child.FindChild("Tick").gameObject.SetActive(true);
				}
			}
		}
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}

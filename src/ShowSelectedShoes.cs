/*
 * Refreshes the glow and tick markers on the ShoeSelect child tiles when enabled and after each
 * shoe tile click.
 */
using UnityEngine;

public class ShowSelectedShoes : MonoBehaviour {

	void OnEnable () {
		GlowSelectedShoes ();
	}

	/// <summary>
	/// Only direct children with a ShoeSelect are updated. The glow follows the store's applied
	/// shoe, and the tick follows a non-zero "ShoesBought_&lt;id&gt;" key.
	/// </summary>
	public void GlowSelectedShoes(){
		int currentShoe = StoreViewCustomCharacter.instance.GetCurrentAppliedShoes ();
		for(int i = 0; i < transform.childCount ; i++)
		{
			Transform child = transform.GetChild(i);
			ShoeSelect s = child.GetComponent<ShoeSelect>();
			if (s != null) {
				if(currentShoe == ((int)s.shoe_ID)){
					child.FindChild("Glow").gameObject.SetActive(true);
				}
				else{
					child.FindChild("Glow").gameObject.SetActive(false);
				}
				
				if (PlayerPrefs.GetInt("ShoesBought_"+((int)s.shoe_ID),0) == 0)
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

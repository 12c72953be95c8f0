using UnityEngine;

/// <summary>
/// The tabs of the clothes store: each shows its tiles (the ShowSelectedShirt, ShowSelectedPant or
/// ShowSelectedShoes object) and hides the other two.
/// </summary>
public class CharacterCustomization : MonoBehaviour {
	public static CharacterCustomization instance;
	public GameObject shirtsTab;
	public GameObject pantsTab;
	public GameObject shoesTab;

	void Awake () {
		instance = this;
	}

	public void SetShirtsTabSelected1 () {
		ShowTab (shirtsTab);
	}

	public void SetPantsTabSelected1 () {
		ShowTab (pantsTab);
	}

	public void SetShoesTabSelected1 () {
		ShowTab (shoesTab);
	}

	void ShowTab (GameObject tab) {
		shirtsTab.SetActive (tab == shirtsTab);
		pantsTab.SetActive (tab == pantsTab);
		shoesTab.SetActive (tab == shoesTab);
	}
}

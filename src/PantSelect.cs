using UnityEngine;

/// <summary>
/// Store tile for one pant. Ownership is stored under "PantBought_" plus the integer of Pant_ID; the
/// price is the pant's customization entry, and its description the entry's id ("Pant_" plus the ID).
/// </summary>
public class PantSelect : MonoBehaviour {
	public _PantID Pant_ID;
	// The mesh (GameCostume.Pant_Type) and material (StoreViewCustomCharacter._Pantmaterials) put on.
	public int Pant_Type;
	public int Pant_Color;

	void OnEnable(){
		this.gameObject.transform.FindChild ("PriceLabel").FindChild ("Label").GetComponent<UILabel> ().text = "" + GetPantPrice ((int)Pant_ID);
	}

	// Pants 1-8 are the customization entries 14-21; no pant (0) costs nothing.
	int GetPantPrice(int id){
		if (id == 0) {
			return 0;
		}
		return StoreViewCustomCharacter.instance.GetPantPrice (13 + id);
	}

	/// <summary>
	/// currentPant is read before SetCurrentAppliedPant replaces it, so the previous unowned pant's
	/// price can be taken back.
	/// </summary>
	void OnClick(){

		iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 0f), 0.6f);
		StoreViewCustomCharacter.instance.storeClothPriceBG.SetActive (true);

		int currentPant = StoreViewCustomCharacter.instance.GetCurrentAppliedPant ();
		StoreViewCustomCharacter.instance.SetPantMaterial (Pant_Color);
		StoreViewCustomCharacter.instance.SetCharacterPant (Pant_Type);

		if (PlayerPrefs.GetInt ("PantBought_" + currentPant, 0) == 0) {
			StoreViewCustomCharacter.instance.DeductPrice (GetPantPrice (currentPant));
		}

		// An owned pant registers -1, which adds nothing to the total.
		if (PlayerPrefs.GetInt ("PantBought_" + ((int)Pant_ID), 0) == 0) {
			StoreViewCustomCharacter.instance.SetPantPrice (13 + (int)Pant_ID);
		} else {
			StoreViewCustomCharacter.instance.SetPantPrice (-1);
		}
		StoreViewCustomCharacter.instance.SetCurrentPantDes ("Pant_" + ((int)Pant_ID));
		StoreViewCustomCharacter.instance.SetCurrentAppliedPant ((int)Pant_ID);
		StoreViewCustomCharacter.instance.CalculateTotalPrice ();

		this.transform.parent.gameObject.GetComponent<ShowSelectedPant>().GlowSelectedPant();
		StoreViewCustomCharacter.instance.DisplayOrHidePriceAndBuyButton();
		StoreViewCustomCharacter.instance.pantsButton.GetComponent<UISprite>().spriteName =
			this.gameObject.GetComponent<UISprite>().spriteName;

		// The tag on pantsButton shows the price of an unowned pant.
		GameObject tag = StoreViewCustomCharacter.instance.pantsButton.transform.FindChild ("Tag").gameObject;
		tag.SetActive (PlayerPrefs.GetInt ("PantBought_" + ((int)Pant_ID), 0) == 0);
		tag.transform.FindChild ("TagLabel").GetComponent<UILabel> ().text = "" + GetPantPrice ((int)Pant_ID);
	}
}

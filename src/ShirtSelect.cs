/*
 * Drives one shirt tile in the character store. When the tile is enabled it shows a tick if the
 * PlayerPrefs key "ShirtBought_<id>" is non-zero, writes the shirt's price on its own price tag,
 * and lights its glow if it is the shirt the store currently applies. A click dresses the store's
 * character in the tile's material and style, and passes the price of a previously applied unowned
 * shirt to the store's DeductPrice. It then stores this shirt's price, description and ID as
 * current, and refreshes sibling glows, the store's total, the buy button, and the shirts-button
 * sprite and price tag. Shared state is read through the StoreViewCustomCharacter.instance
 * singleton and PlayerPrefs.
 */
using UnityEngine;

public class ShirtSelect : MonoBehaviour {

	/// <summary>
	/// Shirt_Type picks the style index sent to SetCharacterShirt, Shirt_Color picks the material
	/// index and description, and Shirt_ID keys purchase state, price and the store's current
	/// selection; the three are set independently on each tile.
	/// </summary>
	public _Shirts Shirt_Type;
	public _ShirtColor Shirt_Color;
	public _ShirtID Shirt_ID;
	/// <summary>
	/// OnClick overwrites shirtDes only when Shirt_Color has a case there; otherwise its inspector
	/// or previous value is what goes to SetCurrentShirtDes.
	/// </summary>
	public string shirtDes;


	/// <summary>
	/// With no store instance the tile is left untouched, which also keeps the price lookup below
	/// from reading a null singleton.
	/// </summary>
	void OnEnable(){

		if (StoreViewCustomCharacter.instance == null) {
			return;

		}

		// An absent key reads as 0, so a shirt counts as not bought until a non-zero value is
		// stored under its key.
		if (PlayerPrefs.GetInt ("ShirtBought_"+((int)Shirt_ID),0) == 0) {
			this.gameObject.transform.FindChild ("Tick").gameObject.SetActive (false);
				
		} else {
			this.gameObject.transform.FindChild ("Tick").gameObject.SetActive (true);
		
		}


		SetShirtPriceOnPriceTag ();
		GlowSelectedShirt ();

	}


	/// <summary>
	/// Refreshes the tick as OnEnable does, then compares the store's applied shirt with this
	/// tile's Shirt_ID. On a match it copies the tile's sprite onto the store's shirtsButton and
	/// turns the glow child on; otherwise it turns the glow off.
	/// </summary>
	void GlowSelectedShirt(){
		if (StoreViewCustomCharacter.instance == null) {
			return;
			
		}
		
		if (PlayerPrefs.GetInt ("ShirtBought_"+((int)Shirt_ID),0) == 0) {
			this.gameObject.transform.FindChild ("Tick").gameObject.SetActive (false);
			
		} else {
			this.gameObject.transform.FindChild ("Tick").gameObject.SetActive (true);
			
		}


		int currentShirt = StoreViewCustomCharacter.instance.GetCurrentAppliedShirt ();
		if(currentShirt == ((int)Shirt_ID)){
			StoreViewCustomCharacter.instance.shirtsButton.GetComponent<UISprite>().spriteName = 
				this.gameObject.GetComponent<UISprite>().spriteName;

			this.gameObject.transform.FindChild("Glow").gameObject.SetActive(true);
			Debug.Log("Selected shirt:"+currentShirt);
		}
		else{
			this.gameObject.transform.FindChild("Glow").gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// Returns the price this tile shows. ID1 is free (0), ID2 to ID4 all read store price index 4,
	/// and ID5 to ID13 read the index matching their ID number; for example, ID7 returns
	/// GetShirtPrice(7). A Shirt_ID with no case keeps -1, which UpdateTag treats as having no
	/// price.
	/// </summary>
	int GetShirtsPrice(){

		int cost = -1;

		switch (Shirt_ID) {
			
			case _ShirtID.ID1:
                cost = 0;
			break;


			
			case _ShirtID.ID2:
                cost =  StoreViewCustomCharacter.instance.GetShirtPrice (4);
			break;

			
			case _ShirtID.ID3:
                cost =  StoreViewCustomCharacter.instance.GetShirtPrice (4);
			break; 

			case _ShirtID.ID4:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (4);
			break;


			case _ShirtID.ID5:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (5);
			break;


			case _ShirtID.ID6:
                cost =  StoreViewCustomCharacter.instance.GetShirtPrice (6);
			break;


			case _ShirtID.ID7:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (7);
			break;


			case _ShirtID.ID8:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (8);
			break;


			case _ShirtID.ID9:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (9);
			break;


			case _ShirtID.ID10:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (10);
			break;


			case _ShirtID.ID11:
                cost =  StoreViewCustomCharacter.instance.GetShirtPrice (11);
			break;


			case _ShirtID.ID12:
                cost = StoreViewCustomCharacter.instance.GetShirtPrice (12);
			break;


			case _ShirtID.ID13:
                cost =  StoreViewCustomCharacter.instance.GetShirtPrice (13);
			break;
		}
        return cost;
	}
	
	  /// <summary>
	  /// Writes the price into the "Label" child of the "PriceLabel" child; both children must
	  /// exist for the label access to succeed.
	  /// </summary>
	  void SetShirtPriceOnPriceTag(){
		GameObject priceTag = this.gameObject.transform.FindChild ("PriceLabel").gameObject;
		priceTag.transform.FindChild ("Label").GetComponent<UILabel> ().text = "" + GetShirtsPrice();
	}	

	/// <summary>
	/// Uses the same mapping as GetShirtsPrice, but takes any ID as an int, and prices the
	/// previously applied shirt in OnClick. ID1 and any int that is not a listed ID fall through to
	/// 0 rather than -1.
	/// </summary>
	int GetShirtPrice(int id)
	{
		switch ((_ShirtID)id) {
		
		case _ShirtID.ID1:
			break;
		case _ShirtID.ID2:
			return  StoreViewCustomCharacter.instance.GetShirtPrice (4);


		case _ShirtID.ID3:
			return  StoreViewCustomCharacter.instance.GetShirtPrice (4);


		case _ShirtID.ID4: 
			return StoreViewCustomCharacter.instance.GetShirtPrice (4);

		
		case _ShirtID.ID5:
			return StoreViewCustomCharacter.instance.GetShirtPrice (5);

		
		case _ShirtID.ID6:
			return  StoreViewCustomCharacter.instance.GetShirtPrice (6);

		
		case _ShirtID.ID7:
			return  StoreViewCustomCharacter.instance.GetShirtPrice (7);

			
		case _ShirtID.ID8:
			return StoreViewCustomCharacter.instance.GetShirtPrice (8);

			
		case _ShirtID.ID9:
			return StoreViewCustomCharacter.instance.GetShirtPrice (9);


		case _ShirtID.ID10:
			return StoreViewCustomCharacter.instance.GetShirtPrice (10);

		case _ShirtID.ID11:
			return  StoreViewCustomCharacter.instance.GetShirtPrice (11);


		case _ShirtID.ID12: 
			return StoreViewCustomCharacter.instance.GetShirtPrice (12);


		case _ShirtID.ID13:
			return  StoreViewCustomCharacter.instance.GetShirtPrice (13);

		}
		return 0;
	}

	/// <summary>
	/// Order matters here. The applied shirt is read before SetCurrentAppliedShirt replaces it with
	/// this tile's ID, so the DeductPrice step still prices the old shirt. The total is
	/// recalculated only after the new price, description and ID are stored.
	/// </summary>
	void OnClick(){
	
		iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 0f), 0.6f);
		StoreViewCustomCharacter.instance.storeClothPriceBG.SetActive (true);

		int currentlyAppliedShirt = StoreViewCustomCharacter.instance.GetCurrentAppliedShirt ();
		// Shirt_Color maps to material indices 0 to 12 plus a description; a colour without a case
		// changes neither.
		switch (Shirt_Color) {
		
		case _ShirtColor.Default_Shirt_1:
			StoreViewCustomCharacter.instance.SetShirtMaterial(0);
			shirtDes = "Default_Shirt_Blue";
			break;

		case _ShirtColor.Default_Shirt_2:
			StoreViewCustomCharacter.instance.SetShirtMaterial(1);
			shirtDes = "Default_Shirt_Yellow";
			break;

		case _ShirtColor.Default_Shirt_3:
			StoreViewCustomCharacter.instance.SetShirtMaterial(2);
			shirtDes = "Default_Shirt_red";
			break;

		
		case _ShirtColor.Half_Shirt_1:
			StoreViewCustomCharacter.instance.SetShirtMaterial(3);
			shirtDes = "Half_Shirt_Blue";
			break;

		case _ShirtColor.Half_Shirt_3:
			
			StoreViewCustomCharacter.instance.SetShirtMaterial(4);
			shirtDes = "Half_Shirt_Yellow_White";
			break;

		
		case _ShirtColor.T_Shirt_2:
			StoreViewCustomCharacter.instance.SetShirtMaterial(5);
			shirtDes = "T_Shirt_Orange_White";
			break;
		
		case _ShirtColor.T_Shirt_3:
			StoreViewCustomCharacter.instance.SetShirtMaterial(6);
			shirtDes = "T_Shirt_Blue_White_Checks";
			break;

			
		case _ShirtColor.Jacket_1:
			StoreViewCustomCharacter.instance.SetShirtMaterial(7);
			shirtDes = "Jacket_Orange";
			break;

		case _ShirtColor.Jacket_2:
			StoreViewCustomCharacter.instance.SetShirtMaterial(8);
			shirtDes = "Jacket_Blue_Jeans";
			break;

		
		case _ShirtColor.Jacket_3:
			StoreViewCustomCharacter.instance.SetShirtMaterial(9);
			shirtDes = "Jacket_Blue";
			break;

		case _ShirtColor.Banyan_3:
			StoreViewCustomCharacter.instance.SetShirtMaterial(10);
			shirtDes = "Banian_Blue";
			break;

		
		case _ShirtColor.Shirt_1:
			StoreViewCustomCharacter.instance.SetShirtMaterial(11);
			shirtDes = "TraditionalShirt_Green";
			break;

		
		case _ShirtColor.Shirt_2:
			StoreViewCustomCharacter.instance.SetShirtMaterial(12);
			shirtDes = "TraditionalShirt_Blue";
			break;


		
			
		}

		
		// Shirt_Type maps separately to style indices 0 to 5, so a tile can pair any style with
		// any material.
		switch (Shirt_Type) {

		
		case _Shirts.Default_Shirt:
			StoreViewCustomCharacter.instance.SetCharacterShirt(0);
			break;

		
		case _Shirts.Half_Shirt:
			StoreViewCustomCharacter.instance.SetCharacterShirt(1);
			break;

		
		case _Shirts.T_Shirt:
			StoreViewCustomCharacter.instance.SetCharacterShirt(2);
			break;

		
		case _Shirts.Jacket:
			StoreViewCustomCharacter.instance.SetCharacterShirt(3);
			break;

		
		case _Shirts.Banyan:
			StoreViewCustomCharacter.instance.SetCharacterShirt(4);
			break;

		case _Shirts.Tradtional_Shirt:
			StoreViewCustomCharacter.instance.SetCharacterShirt(5);
			break;

		}

		// If the shirt applied before this click was never bought, its price comes from
		// GetShirtPrice and goes to DeductPrice. For example, leaving an unowned ID6 passes
		// GetShirtPrice(6), while leaving ID1 passes 0.
		if(PlayerPrefs.GetInt("ShirtBought_"+currentlyAppliedShirt,0) == 0) {
		    int cost = GetShirtPrice(currentlyAppliedShirt);
			StoreViewCustomCharacter.instance.DeductPrice(cost);
		}

		int shirtPrice = -1;
		// An unowned shirt passes its price index to SetShirtPrice, using the same mapping as
		// GetShirtsPrice (ID2 to ID4 share 4); ID1 and any owned shirt pass -1 instead.
		if (PlayerPrefs.GetInt ("ShirtBought_" + (int)Shirt_ID,0) == 0) {
			
			switch (Shirt_ID) {



			case _ShirtID.ID1:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(-1);
				break;


			
			case _ShirtID.ID2:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(4);
				break;

			
			case _ShirtID.ID3:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(4);
				break; 

			case _ShirtID.ID4:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(4);
				break;


			case _ShirtID.ID5:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(5);
				break;


			case _ShirtID.ID6:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(6);
				break;


			case _ShirtID.ID7:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(7);
				break;


			case _ShirtID.ID8:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(8);
				break;


			case _ShirtID.ID9:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(9);
				break;


			case _ShirtID.ID10:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(10);
				break;


			case _ShirtID.ID11:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(11);
				break;


			case _ShirtID.ID12:
                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(12);
				break;


			case _ShirtID.ID13:

                shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(13);
				break;
			

			}
		} else {
			shirtPrice = StoreViewCustomCharacter.instance.SetShirtPrice(-1);
			
		} 
		StoreViewCustomCharacter.instance.SetCurrentShirtDes (shirtDes);
		StoreViewCustomCharacter.instance.SetCurrentAppliedShirt ((int)Shirt_ID);
		StoreViewCustomCharacter.instance.CalculateTotalPrice ();

		// The parent must carry a ShowSelectedShirt, which resets glow and tick on every sibling
		// tile so the glow moves to tiles whose Shirt_ID matches the one just applied.
		this.transform.parent.gameObject.GetComponent<ShowSelectedShirt>().GlowSelectedShirt();
		StoreViewCustomCharacter.instance.DisplayOrHidePriceAndBuyButton();
        // The sprite is copied whether or not the shirt is owned, so the button shows the shirt
        // just tried on.
        StoreViewCustomCharacter.instance.shirtsButton.GetComponent<UISprite>().spriteName = 
            this.gameObject.GetComponent<UISprite>().spriteName;

        UpdateTag();
	}

    /// <summary>
    /// Shows the price on the "Tag" child of the store's shirtsButton for an unowned shirt and
    /// hides it for an owned one. For example, an unowned ID1 shows "0"; an unowned shirt hides the
    /// tag only when GetShirtsPrice returns -1.
    /// </summary>
    void UpdateTag()
    {

        int cost = GetShirtsPrice();
        Debug.Log("here:" + ((int)Shirt_ID) + ":" + PlayerPrefs.GetInt("ShirtBought_" + ((int)Shirt_ID), 0));
        if (PlayerPrefs.GetInt("ShirtBought_" + ((int)Shirt_ID), 0) == 0)
        {

            if (cost == -1)
            {
                StoreViewCustomCharacter.instance.shirtsButton.transform.FindChild("Tag").gameObject.SetActive(false);
            }
            else
            {
                StoreViewCustomCharacter.instance.shirtsButton.transform.FindChild("Tag").gameObject.SetActive(true);
                StoreViewCustomCharacter.instance.shirtsButton.transform.FindChild("Tag").FindChild("TagLabel").GetComponent<UILabel>().text = "" + cost;
            }
        }
        else
        {
            StoreViewCustomCharacter.instance.shirtsButton.transform.FindChild("Tag").gameObject.SetActive(false);
        }
	
    }

}

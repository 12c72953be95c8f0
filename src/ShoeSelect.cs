/*
 * Drives one shoe tile in the character store in the same way as the shirt tiles. On enable it
 * sets its tick from the "ShoesBought_<id>" PlayerPrefs key, shows its price, and glows if it is
 * the applied shoe. A click dresses the character, passes the price of a previously applied
 * unowned shoe to DeductPrice, and stores this shoe's price, description and ID with the store. It
 * then refreshes sibling glows, the total and the buy button, and updates the store's shoes-button
 * sprite and price tag.
 */
using UnityEngine;

public class ShoeSelect : MonoBehaviour {

	/// <summary>
	/// shoe_Color picks the shoe index 0 to 3 passed to SetCharacterShoe, while shoe_ID keys
	/// purchase state, price and the store's selection.
	/// </summary>
	public _ShoeColor shoe_Color;
	public _ShoeID shoe_ID;
	public string shoeDes;


	void OnEnable(){


		if (PlayerPrefs.GetInt ("ShoesBought_"+((int)shoe_ID),0) == 0) {
			this.gameObject.transform.FindChild ("Tick").gameObject.SetActive (false);
			
		} else {
			this.gameObject.transform.FindChild ("Tick").gameObject.SetActive (true);
			
		}

		SetShoePriceOnPriceTag ();
		GlowSelectedShoes ();
		
	}


	/// <summary>
	/// On a match the glow turns on, but the tile's sprite is copied onto the store's shoesButton
	/// only when the shoe stored under the "CurrentAppliedShoes" PlayerPrefs key is bought;
	/// otherwise only an error is logged.
	/// </summary>
	void GlowSelectedShoes(){

		if (StoreViewCustomCharacter.instance == null) {
			return;
			
		}

		int currentShoe = StoreViewCustomCharacter.instance.GetCurrentAppliedShoes ();
        Debug.Log("GlowSelectedShoes:" + currentShoe + ":" + (int)shoe_ID);
		if(currentShoe == ((int)shoe_ID)){

			if(PlayerPrefs.GetInt("ShoesBought_"+PlayerPrefs.GetInt("CurrentAppliedShoes",0),0) == 0){
				Debug.LogError("Correcting");
			}else{
				StoreViewCustomCharacter.instance.shoesButton.GetComponent<UISprite>().spriteName = 
					this.gameObject.GetComponent<UISprite>().spriteName;
			}
			this.gameObject.transform.FindChild("Glow").gameObject.SetActive(true);
		}
		else{
			this.gameObject.transform.FindChild("Glow").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Besides returning the price, this overwrites shoeDes with the description of the ID passed
	/// in; OnClick puts this tile's own description back before sending it to the store.
	/// </summary>
	int GetShoePrice(int id){
		switch ((_ShoeID)id) {
		
		case _ShoeID.ID1:
            shoeDes = "Default_Shoes";
            return 0;
		
		case _ShoeID.ID2:
            shoeDes = "Shoes_Blue_Gray";
			return StoreViewCustomCharacter.instance.GetShoePrice (22);
			

		case _ShoeID.ID3:
            shoeDes = "Shoes_Yellow_Maroon";
			return StoreViewCustomCharacter.instance.GetShoePrice (23);

		case _ShoeID.ID4:
            shoeDes = "Shoes_Blue_Denim";
			return StoreViewCustomCharacter.instance.GetShoePrice (24);
		
		}
		return 0;
	}


	/// <summary>
	/// Returns the price the tile shows: ID1 is 0, and ID2 to ID4 read store indices 22 to 24.
	/// Because cost starts at 0, a shoe_ID with no case shows 0 rather than -1.
	/// </summary>
	int GetShoesCost(){

        int cost = 0;
		switch (shoe_ID) {
		
		case _ShoeID.ID1:
            cost = 0;
			break;
		
		case _ShoeID.ID2:
            cost = StoreViewCustomCharacter.instance.GetShoePrice (22);
			break;
			

		case _ShoeID.ID3:
            cost = StoreViewCustomCharacter.instance.GetShoePrice (23);
			break;


		case _ShoeID.ID4:
            cost =  StoreViewCustomCharacter.instance.GetShoePrice (24);
			break;
			
		}
        return cost;
	}


	void SetShoePriceOnPriceTag(){
		GameObject priceTag = this.gameObject.transform.FindChild ("PriceLabel").gameObject;
		priceTag.transform.FindChild ("Label").GetComponent<UILabel> ().text = "" + GetShoesCost();
	}

	/// <summary>
	/// The applied shoe is read before SetCurrentShoes stores this one, so the DeductPrice step
	/// prices the old shoe. Since shoeDes is restored after GetShoePrice, the value sent to
	/// SetCurrentShoesDes is the field's inspector value.
	/// </summary>
	void OnClick(){
		
		iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 0f), 0.6f);
		StoreViewCustomCharacter.instance.storeClothPriceBG.SetActive (true);

		int currentShoe = StoreViewCustomCharacter.instance.GetCurrentAppliedShoes ();
		switch (shoe_Color) {
			
		case _ShoeColor.Default_Shoes:
			StoreViewCustomCharacter.instance.SetCharacterShoe(0);
			break;
			
		case _ShoeColor.Shoes_1:
			StoreViewCustomCharacter.instance.SetCharacterShoe(1);
			break;
			
		case _ShoeColor.Shoes_2:
			StoreViewCustomCharacter.instance.SetCharacterShoe(2);
			break;
			
		case _ShoeColor.Shoes_3:
			StoreViewCustomCharacter.instance.SetCharacterShoe(3);
			break;
			
		}

	
		// This refunds the previous unowned shoe's price. GetShoePrice sets shoeDes to that
		// previous shoe's description, so this tile's own is kept aside and put back.
		if (PlayerPrefs.GetInt ("ShoesBought_" + currentShoe,0) == 0) {
			string des = shoeDes;
			int cost = GetShoePrice(currentShoe);
			shoeDes = des;
			StoreViewCustomCharacter.instance.DeductPrice(cost);
		}

		int shoePrice = -1;
		// Unowned shoes pass store index 22, 23 or 24 to SetSoePrice, matching GetShoesCost; ID1
		// and any owned shoe pass -1.
		if (PlayerPrefs.GetInt ("ShoesBought_" + ((int)shoe_ID),0) == 0) {
			
			switch (shoe_ID) {
			
			case _ShoeID.ID1:
                shoePrice = StoreViewCustomCharacter.instance.SetSoePrice(-1);
				break;
			
			case _ShoeID.ID2:
                shoePrice =  StoreViewCustomCharacter.instance.SetSoePrice(22);
				break;
				
			case _ShoeID.ID3:
                shoePrice = StoreViewCustomCharacter.instance.SetSoePrice(23);
				break;
			
			case _ShoeID.ID4:
                shoePrice =  StoreViewCustomCharacter.instance.SetSoePrice(24);
				break; 

			}
		} else {
            shoePrice = StoreViewCustomCharacter.instance.SetSoePrice(-1);
		} 
		StoreViewCustomCharacter.instance.SetCurrentShoesDes (shoeDes);
		StoreViewCustomCharacter.instance.SetCurrentShoes ((int)shoe_ID);

		// The parent must carry a ShowSelectedShoes, which refreshes glow and tick on every
		// sibling tile.
		this.transform.parent.gameObject.GetComponent<ShowSelectedShoes>().GlowSelectedShoes();
		StoreViewCustomCharacter.instance.CalculateTotalPrice ();
		StoreViewCustomCharacter.instance.DisplayOrHidePriceAndBuyButton();

        StoreViewCustomCharacter.instance.shoesButton.GetComponent<UISprite>().spriteName =
            this.gameObject.GetComponent<UISprite>().spriteName;

        UpdateTag();
	}

    /// <summary>
    /// Shows the cost on the shoesButton "Tag" for an unowned shoe and hides it for an owned one;
    /// for example, an unowned ID3 shows GetShoePrice(23).
    /// </summary>
    void UpdateTag()
    {

        int cost = GetShoesCost();

        if (PlayerPrefs.GetInt("ShoesBought_" + ((int)shoe_ID), 0) == 0)
        {

            if (cost == -1)
            {
                StoreViewCustomCharacter.instance.shoesButton.transform.FindChild("Tag").gameObject.SetActive(false);
            }
            else
            {
                StoreViewCustomCharacter.instance.shoesButton.transform.FindChild("Tag").gameObject.SetActive(true);
                StoreViewCustomCharacter.instance.shoesButton.transform.FindChild("Tag").FindChild("TagLabel").GetComponent<UILabel>().text = "" + cost;
            }
        }
        else
        {
            StoreViewCustomCharacter.instance.shoesButton.transform.FindChild("Tag").gameObject.SetActive(false);
        }
    }


}

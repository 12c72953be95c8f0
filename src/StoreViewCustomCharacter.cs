using UnityEngine;

/// <summary>
/// The store's preview of the clothes on the store character. The pieces worn are kept in the
/// PlayerPrefs keys GameCostume and the tiles read (CurrentAppliedShirt/Pant/Shoes, ShirtNum,
/// PantNum, ShoeMatNum, CurrentShirtDes, CurrentPantDes, CurrentShoestDes); the prices of the
/// unbought pieces picked add up in totalcost until they are bought or the preview is taken off.
/// </summary>
public class StoreViewCustomCharacter : MonoBehaviour {
	public static StoreViewCustomCharacter instance;
	public static Material Mat_Shirt;
	public static Material Mat_Pant;
	public static Material Mat_Shoe;
	public Material[] _Shirtmaterials;
	public Material[] _Pantmaterials;
	public Material[] _Shoematerials;
	public GameObject storeCharacter;
	public GameObject shirtsButton;
	public GameObject pantsButton;
	public GameObject shoesButton;
	public GameObject storeClothPriceBG;
	public ShowSelectedShirt shirtTiles;
	public ShowSelectedPant pantTiles;
	public ShowSelectedShoes shoeTiles;
	// The character button, whose material shows the selected character.
	public AddCharacterMaterial characterSkins;
	public int totalcost;

	GameCostume costume;
	// The prices registered by the last pick, -1 when it adds nothing.
	int shirtPrice = -1;
	int pantPrice = -1;
	int shoePrice = -1;
	// The last owned outfit, which SetOriginalCostume puts back.
	int ownedShirt, ownedShirtNum, ownedShirtMat, ownedPant, ownedPantNum, ownedPantMat, ownedShoes, ownedShoeMat;
	string ownedShirtDes, ownedPantDes, ownedShoesDes;

	void Awake(){
		instance = this;
		costume = (Instantiate (storeCharacter) as GameObject).GetComponent<GameCostume> ();
		SetMatFirstTime ();
	}

	public void SetCharacterShirt(int num){
		PlayerPrefs.SetInt ("ShirtNum", num);
		Dress (costume.Shirt_Type, num, Mat_Shirt);
	}

	public void SetCharacterPant(int num){
		PlayerPrefs.SetInt ("PantNum", num);
		Dress (costume.Pant_Type, num, Mat_Pant);
	}

	public void SetCharacterShoe(int num){
		PlayerPrefs.SetInt ("ShoeMatNum", num);
		Mat_Shoe = _Shoematerials [num];
		Dress (costume.Shoe_Type, 0, Mat_Shoe);
	}

	public void SetShirtMaterial(int num){
		PlayerPrefs.SetInt ("ShirtMatNum", num);
		Mat_Shirt = _Shirtmaterials [num];
		Dress (costume.Shirt_Type, PlayerPrefs.GetInt ("ShirtNum"), Mat_Shirt);
	}

	public void SetPantMaterial(int num){
		PlayerPrefs.SetInt ("PantMatNum", num);
		Mat_Pant = _Pantmaterials [num];
		Dress (costume.Pant_Type, PlayerPrefs.GetInt ("PantNum"), Mat_Pant);
	}

	// Shows mesh num of the store character in the material's texture and hides the others.
	void Dress(GameObject[] meshes, int num, Material mat){
		for (int i = 0; i < meshes.Length; i++) {
			meshes [i].SetActive (i == num);
		}
		meshes [num].GetComponent<Renderer> ().material.mainTexture = mat.mainTexture;
	}

	public int GetCurrentAppliedShirt(){
		return PlayerPrefs.GetInt ("CurrentAppliedShirt");
	}

	public int GetCurrentAppliedPant(){
		return PlayerPrefs.GetInt ("CurrentAppliedPant");
	}

	public int GetCurrentAppliedShoes(){
		return PlayerPrefs.GetInt ("CurrentAppliedShoes");
	}

	// An owned piece put on becomes the one SetOriginalCostume goes back to.
	public void SetCurrentAppliedShirt(int id){
		PlayerPrefs.SetInt ("CurrentAppliedShirt", id);
		if (PlayerPrefs.GetInt ("ShirtBought_" + id, 0) == 1) {
			ownedShirt = id;
			ownedShirtNum = PlayerPrefs.GetInt ("ShirtNum");
			ownedShirtMat = PlayerPrefs.GetInt ("ShirtMatNum");
			ownedShirtDes = PlayerPrefs.GetString ("CurrentShirtDes");
		}
	}

	public void SetCurrentAppliedPant(int id){
		PlayerPrefs.SetInt ("CurrentAppliedPant", id);
		if (PlayerPrefs.GetInt ("PantBought_" + id, 0) == 1) {
			ownedPant = id;
			ownedPantNum = PlayerPrefs.GetInt ("PantNum");
			ownedPantMat = PlayerPrefs.GetInt ("PantMatNum");
			ownedPantDes = PlayerPrefs.GetString ("CurrentPantDes");
		}
	}

	public void SetCurrentShoes(int id){
		PlayerPrefs.SetInt ("CurrentAppliedShoes", id);
		if (PlayerPrefs.GetInt ("ShoesBought_" + id, 0) == 1) {
			ownedShoes = id;
			ownedShoeMat = PlayerPrefs.GetInt ("ShoeMatNum");
			ownedShoesDes = PlayerPrefs.GetString ("CurrentShoestDes");
		}
	}

	public void SetCurrentShirtDes(string des){
		PlayerPrefs.SetString ("CurrentShirtDes", des);
	}

	public void SetCurrentPantDes(string des){
		PlayerPrefs.SetString ("CurrentPantDes", des);
	}

	public void SetCurrentShoesDes(string des){
		PlayerPrefs.SetString ("CurrentShoestDes", des);
	}

	// n is 1-based over StoreData's customization entries: shirts 4-13, pants 14-21, shoes 22-24.
	public int GetShirtPrice(int n){
		return StoreData.instance.customizationData [n - 1].getPrice ();
	}

	public int GetPantPrice(int n){
		return StoreData.instance.customizationData [n - 1].getPrice ();
	}

	public int GetShoePrice(int n){
		return StoreData.instance.customizationData [n - 1].getPrice ();
	}

	public int SetShirtPrice(int n){
		shirtPrice = n == -1 ? -1 : GetShirtPrice (n);
		return shirtPrice;
	}

	public int SetPantPrice(int n){
		pantPrice = n == -1 ? -1 : GetPantPrice (n);
		return pantPrice;
	}

	public int SetSoePrice(int n){
		shoePrice = n == -1 ? -1 : GetShoePrice (n);
		return shoePrice;
	}

	// Takes back the price of the unowned piece taken off.
	public void DeductPrice(int cost){
		totalcost -= cost;
	}

	// Adds the prices the last pick registered.
	public void CalculateTotalPrice(){
		if (shirtPrice != -1) {
			totalcost += shirtPrice;
		}
		if (pantPrice != -1) {
			totalcost += pantPrice;
		}
		if (shoePrice != -1) {
			totalcost += shoePrice;
		}
		shirtPrice = -1;
		pantPrice = -1;
		shoePrice = -1;
	}

	// Nothing is left to pay: no total and no price tags on the tab buttons.
	public void ResetConstimeCosts(){
		totalcost = 0;
		shirtPrice = -1;
		pantPrice = -1;
		shoePrice = -1;
		shirtsButton.transform.FindChild ("Tag").gameObject.SetActive (false);
		pantsButton.transform.FindChild ("Tag").gameObject.SetActive (false);
		shoesButton.transform.FindChild ("Tag").gameObject.SetActive (false);
	}

	public void DisplayOrHidePriceAndBuyButton(){
		StoreData.instance.clothesPriceLabel.text = totalcost.ToString ();
		storeClothPriceBG.SetActive (totalcost > 0);
	}

	public void UpdateGlowOnSelected(){
		shirtTiles.GlowSelectedShirt ();
		pantTiles.GlowSelectedPant ();
		shoeTiles.GlowSelectedShoes ();
	}

	public void SetOriginalCostume(){
		SetCurrentShirtDes (ownedShirtDes);
		SetCharacterShirt (ownedShirtNum);
		SetShirtMaterial (ownedShirtMat);
		SetCurrentAppliedShirt (ownedShirt);
		SetCurrentPantDes (ownedPantDes);
		SetCharacterPant (ownedPantNum);
		SetPantMaterial (ownedPantMat);
		SetCurrentAppliedPant (ownedPant);
		SetCurrentShoesDes (ownedShoesDes);
		SetCharacterShoe (ownedShoeMat);
		SetCurrentShoes (ownedShoes);
		ResetConstimeCosts ();
		UpdateGlowOnSelected ();
		DisplayOrHidePriceAndBuyButton ();
	}

	/// <summary>
	/// The first time, the free pieces (ID1 of each) are owned and worn. Every call then takes the
	/// materials of the pieces worn and dresses the store character in them, and puts the selected
	/// character's look on.
	/// </summary>
	public void SetMatFirstTime(){
		if (PlayerPrefs.GetInt ("MatFirstTime", 0) == 0) {
			PlayerPrefs.SetInt ("MatFirstTime", 1);
			PlayerPrefs.SetInt ("ShirtBought_1", 1);
			PlayerPrefs.SetInt ("PantBought_1", 1);
			PlayerPrefs.SetInt ("ShoesBought_1", 1);
			PlayerPrefs.SetInt ("CurrentAppliedShirt", 1);
			PlayerPrefs.SetInt ("CurrentAppliedPant", 1);
			PlayerPrefs.SetInt ("CurrentAppliedShoes", 1);
			SetCurrentShirtDes ("Default_Shirt_Blue");
			SetCurrentShoesDes ("Default_Shoes");
		}
		SetShirtMaterial (PlayerPrefs.GetInt ("ShirtMatNum"));
		SetCurrentAppliedShirt (GetCurrentAppliedShirt ());
		SetPantMaterial (PlayerPrefs.GetInt ("PantMatNum"));
		SetCurrentAppliedPant (GetCurrentAppliedPant ());
		SetCharacterShoe (PlayerPrefs.GetInt ("ShoeMatNum"));
		SetCurrentShoes (GetCurrentAppliedShoes ());
		characterSkins.SetCharacterMaterial (DataManager.instance.getSelectedCharacter ());
	}

	// No full costume is offered (Full_DressSelect holds none), so the pieces always show.
	public bool GetIsFullCostumeSelected(){
		return false;
	}
}

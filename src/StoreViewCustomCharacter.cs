using UnityEngine;

public class StoreViewCustomCharacter : MonoBehaviour {
	public static StoreViewCustomCharacter instance;
	public static Material Mat_Shirt;
	public static Material Mat_Pant;
	public static Material Mat_Shoe;
	public Material[] _Shoematerials;
	public GameObject shirtsButton;
	public GameObject shoesButton;
	public GameObject storeClothPriceBG;
	public int totalcost;

	public void SetCharacterShirt(int num) { }
	public void SetCharacterPant(int num) { }
	public void SetCharacterShoe(int num) { }
	public void SetShirtMaterial(int num) { }
	public void SetPantMaterial(int num) { }
	public int GetCurrentAppliedShirt() { return 0; }
	public int GetCurrentAppliedPant() { return 0; }
	public int GetCurrentAppliedShoes() { return 0; }
	public void SetCurrentAppliedShirt(int id) { }
	public void SetCurrentAppliedPant(int id) { }
	public void SetCurrentShoes(int id) { }
	public void SetCurrentShirtDes(string des) { }
	public void SetCurrentShoesDes(string des) { }
	public int GetShirtPrice(int n) { return 0; }
	public int GetShoePrice(int n) { return 0; }
	public int SetShirtPrice(int n) { return 0; }
	public int SetSoePrice(int n) { return 0; }
	public void DeductPrice(int cost) { }
	public void CalculateTotalPrice() { }
	public void ResetConstimeCosts() { }
	public void DisplayOrHidePriceAndBuyButton() { }
	public void UpdateGlowOnSelected() { }
	public void SetOriginalCostume() { }
	public void SetMatFirstTime() { }
	public bool GetIsFullCostumeSelected() { return false; }
}

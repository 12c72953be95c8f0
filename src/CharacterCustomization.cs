using UnityEngine;

public class CharacterCustomization : MonoBehaviour {
	public static CharacterCustomization instance;

	public void SetShirtsTabSelected1() { }
	public void SetPantsTabSelected1() { }
	public void SetShoesTabSelected1() { }
}

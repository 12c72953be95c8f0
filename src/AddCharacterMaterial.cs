using UnityEngine;

public class AddCharacterMaterial : MonoBehaviour {
	public void SetCharacterMaterial(int character) { }
}

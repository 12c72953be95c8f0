using UnityEngine;

/// <summary>
/// Sits on the store's character button. The characters share one body material; selecting a
/// character puts its texture on that material.
/// </summary>
public class AddCharacterMaterial : MonoBehaviour {
	public Material characterMaterial;
	public Texture[] characterTextures;

	public void SetCharacterMaterial(int character) {
		characterMaterial.mainTexture = characterTextures[character];
	}
}

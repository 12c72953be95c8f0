/*
 * Shows one shirt, one pant and the shoe mesh on a character, picked by indices saved in
 * PlayerPrefs and textured from static materials held by StoreViewCustomCharacter. When a full
 * costume is selected, all shirts and pants are hidden instead. An applied item that was never
 * bought is reset to index 0 through the store before it is shown.
 */
using UnityEngine;

public class GameCostume : MonoBehaviour
{
    public GameObject[] Shirt_Type = new GameObject[6];
    public GameObject[] Pant_Type = new GameObject[5];
    public GameObject[] Shoe_Type = new GameObject[1];

    private void Start()
    {
        this.Initilize();
    }

    private void OnEnable()
    {
    }

    private void Awake()
    {
        Initilize();
    }

    private void Update()
    {
    }

    public void Initilize()
    {
    }

    public void SetCharacterCostume()
    {
			// Separate shirt and pant meshes are shown only when no full costume is selected.
			if (StoreViewCustomCharacter.instance.GetIsFullCostumeSelected() == false) {
				int i;
				// Hide every shirt first so that only the saved one ends up active; the loop needs
				// Shirt_Type to hold at least six entries.
				for (i=0; i<6; i++) {
					this.Shirt_Type[i].SetActive (false);
				}
				// A missing ShirtBought_ key counts as not bought; for example,
				// CurrentAppliedShirt 3 with no ShirtBought_3 key falls back to shirt 0.
				if (PlayerPrefs.GetInt ("ShirtBought_" + PlayerPrefs.GetInt ("CurrentAppliedShirt"), 0) == 0) {
				Debug.LogError ("Shirt not bouglt so setting default Shit:" + PlayerPrefs.GetInt ("ShirtNum"));
				PlayerPrefs.SetInt ("ShirtNum", 0);
				StoreViewCustomCharacter.instance.SetCharacterShirt (0);
				StoreViewCustomCharacter.instance.SetShirtMaterial (0);
				StoreViewCustomCharacter.instance.SetCurrentAppliedShirt (0);

			}
				
				// A ShirtNum of -1 leaves every shirt hidden; any other value indexes Shirt_Type
				// directly.
				if (PlayerPrefs.GetInt ("ShirtNum") != -1) {
				
					this.Shirt_Type [PlayerPrefs.GetInt ("ShirtNum")].SetActive (true);
				    this.Shirt_Type [PlayerPrefs.GetInt ("ShirtNum")].GetComponent<Renderer> ().material.mainTexture = StoreViewCustomCharacter.Mat_Shirt.mainTexture;
				}

				for (i=0; i<5; i++) {
					this.Pant_Type [i].SetActive (false);
				}
			

				// Pants follow the same fallback as shirts, dropping to pant 0 when the applied
				// pant was never bought.
				if (PlayerPrefs.GetInt ("PantBought_" + PlayerPrefs.GetInt ("CurrentAppliedPant"), 0) == 0) {
					PlayerPrefs.SetInt ("PantNum", 0);
					StoreViewCustomCharacter.instance.SetCharacterPant (0);
					StoreViewCustomCharacter.instance.SetPantMaterial (0);
					StoreViewCustomCharacter.instance.SetCurrentAppliedPant (0);



				}
				if (PlayerPrefs.GetInt ("PantNum") != -1) {
				
					this.Pant_Type [PlayerPrefs.GetInt ("PantNum")].SetActive (true);
				    this.Pant_Type [PlayerPrefs.GetInt ("PantNum")].GetComponent<Renderer> ().material.mainTexture = StoreViewCustomCharacter.Mat_Pant.mainTexture;

				}
			}else {
			int i;
			for (i=0; i<6; i++) {
				this.Shirt_Type[i].SetActive (false);
			}

			for (i=0; i<5; i++) {
				this.Pant_Type [i].SetActive (false);
			}


			}
			// Shoes are checked in both costume modes; the shoe material is reloaded from
			// _Shoematerials using ShoeMatNum.
			if (PlayerPrefs.GetInt ("ShoesBought_" + PlayerPrefs.GetInt ("CurrentAppliedShoes"), 0) == 0) {
            StoreViewCustomCharacter.instance.SetCharacterShoe(0);
            StoreViewCustomCharacter.instance.SetCurrentShoes(0);
				  StoreViewCustomCharacter.Mat_Shoe = StoreViewCustomCharacter.instance._Shoematerials[PlayerPrefs.GetInt ("ShoeMatNum")];
			}
			
			// Only the first shoe mesh is used, and it takes the texture of Mat_Shoe.
			this.Shoe_Type[0].SetActive(true);
            this.Shoe_Type[0].GetComponent<Renderer>().material.mainTexture = StoreViewCustomCharacter.Mat_Shoe.mainTexture;
    }
}

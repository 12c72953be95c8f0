/*
 * Mirrors a set of UI objects for right-to-left layout. Each object carrying a sprite, label or
 * texture has its local x negated; sprites and textures are flipped horizontally and labels are
 * right-aligned. English undoes this. Prv_Lang records which layout is applied so each direction
 * runs once per switch. Because negating x twice restores it, the two settings undo each other.
 */
using UnityEngine;

public class arabicBackBtn : MonoBehaviour {

	public GameObject[] Game_Objects;
	Vector3 local_position;
	/// <summary>
	/// "" means no mirroring has been applied yet, so objects are still in their authored
	/// left-to-right layout.
	/// </summary>
	string Prv_Lang = "";

	void Start () 
	{
		// Chooses the layout from the selected language's enum name.
		if(((LanguageSelectionType)DataManager.instance.getLanguage()).ToString()=="Arabic")
		{
			ArabicPositionSetting();			
		}
		else
		{
			EnglishPositionSetting();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnEnable()
	{
		// Acts only when the applied layout differs from the language. Unity calls OnEnable before
		// Start, so on the first enable with English selected, Prv_Lang is "" and this mirrors to
		// Arabic. Start's EnglishPositionSetting then mirrors back. If Arabic is selected, Start's
		// call does nothing because Prv_Lang is already "Arabic".
		if(Prv_Lang != ((LanguageSelectionType)DataManager.instance.getLanguage()).ToString())
		{
			if(Prv_Lang != "Arabic")
			{
				ArabicPositionSetting();			
			}
			else if(Prv_Lang != "English" && Prv_Lang != "")
			{
				EnglishPositionSetting();
			}
		}
	}
	public void ArabicPositionSetting()
	{
		if(Prv_Lang != "Arabic")
		{
			for(int i =0 ; i < Game_Objects.Length ;i++)
			{
				if(Game_Objects[i].GetComponent<UISprite>() != null)
				{
					Game_Objects[i].GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
					// Negating x mirrors the object about its parent's origin, so x = 120 becomes
					// -120.
					local_position.x = Game_Objects[i].transform.localPosition.x * -1.0f;
					local_position.y = Game_Objects[i].transform.localPosition.y;
					local_position.z = Game_Objects[i].transform.localPosition.z;
					Game_Objects[i].transform.localPosition = local_position;
				}
				if(Game_Objects[i].GetComponent<UILabel>() != null)
				{
					Game_Objects[i].GetComponent<UILabel>().alignment = NGUIText.Alignment.Right;
					local_position.x = Game_Objects[i].transform.localPosition.x * -1.0f;
					local_position.y = Game_Objects[i].transform.localPosition.y;
					local_position.z = Game_Objects[i].transform.localPosition.z;
					Game_Objects[i].transform.localPosition = local_position;
				}
				if(Game_Objects[i].GetComponent<UITexture>() != null)
				{
					Game_Objects[i].GetComponent<UITexture>().flip = UIBasicSprite.Flip.Horizontally;
					local_position.x = Game_Objects[i].transform.localPosition.x * -1.0f;
					local_position.y = Game_Objects[i].transform.localPosition.y;
					local_position.z = Game_Objects[i].transform.localPosition.z;
					Game_Objects[i].transform.localPosition = local_position;
				}
			}
			// Set after the loop so a repeat call makes no second mirror, which would undo the
			// first.
			Prv_Lang = "Arabic";
		}
	}
	
	
	public void EnglishPositionSetting()
	{
		// Skipped from "" because nothing has been mirrored yet, so there is nothing to undo.
		if(Prv_Lang != "English" && Prv_Lang != "")
		{
			for(int i =0 ; i < Game_Objects.Length ;i++)
			{
				if(Game_Objects[i].GetComponent<UISprite>() != null)
				{
					local_position.x = Game_Objects[i].transform.localPosition.x * -1.0f;
					local_position.y = Game_Objects[i].transform.localPosition.y;
					local_position.z = Game_Objects[i].transform.localPosition.z;
					Game_Objects[i].transform.localPosition = local_position;
					Game_Objects[i].GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
				}
				if(Game_Objects[i].GetComponent<UILabel>() != null)
				{
					local_position.x = Game_Objects[i].transform.localPosition.x * -1.0f;
					local_position.y = Game_Objects[i].transform.localPosition.y;
					local_position.z = Game_Objects[i].transform.localPosition.z;
					Game_Objects[i].transform.localPosition = local_position;
					Game_Objects[i].GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
				}
				if(Game_Objects[i].GetComponent<UITexture>() != null)
				{
					Game_Objects[i].GetComponent<UITexture>().flip = UIBasicSprite.Flip.Nothing;
					local_position.x = Game_Objects[i].transform.localPosition.x * -1.0f;
					local_position.y = Game_Objects[i].transform.localPosition.y;
					local_position.z = Game_Objects[i].transform.localPosition.z;
					Game_Objects[i].transform.localPosition = local_position;
				}
			}
			Prv_Lang = "English";
		}
	}
}

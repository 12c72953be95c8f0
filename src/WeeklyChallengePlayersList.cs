/*
 * Builds one row per weekly-challenge player from the FacebookUserData arrays. Rows are parented
 * under this object, stacked 300 units apart, and registered in the static players_Dic so
 * WeeklyChallengeTabEventListener can destroy them. Profile textures come from SocialManager by
 * the same index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeeklyChallengePlayersList : MonoBehaviour 
{
	public GameObject[] Achievements;
	public GameObject Achievement;
	public GameObject NameLabel;
	public GameObject SerielNumberLabel;
	public GameObject Score;
	public static int FriendsListNum;
	public static WeeklyChallengePlayersList instance = null;
	/// <summary>
	/// Keys are row indices 0..n-1. Dictionary.Add throws on an existing key, so this must be
	/// cleared (Destroydata does it) before ShowPlayersList runs again.
	/// </summary>
	public static Dictionary<int,GameObject> players_Dic = new Dictionary<int, GameObject>();
	
	void Awake()
	{
		instance = this;
	}
	
	public void ShowPlayersList()
	{
		FriendsListNum = FacebookUserData.playersCount_WC;
		
		Achievements = new GameObject[FriendsListNum];

		for (int i=0;i<FriendsListNum;i++) 
		{	

			Achievements[i] = (GameObject)Instantiate(Achievement);
			Achievements[i].transform.parent = this.gameObject.transform;
			Achievements[i].transform.localScale = this.transform.localScale;
			// Row i sits at y = -300·i, so the third row is at -600.
			Achievements[i].transform.localPosition = new Vector3(0,-i*300,0);
			
			Achievements[i].gameObject.transform.FindChild("FriendName").GetComponent<UILabel>().text = Fix3dTextCS.NoLang(FacebookUserData.playerName_WC[i]);
			Achievements[i].gameObject.transform.FindChild("Score").GetComponent<UILabel>().text = FacebookUserData.playerScore_WC[i].ToString();
			Achievements[i].gameObject.transform.FindChild("Serial Number").GetComponent<UILabel>().text = FacebookUserData.playerRank_WC[i].ToString();			
			players_Dic.Add(i,Achievements[i]);
		}
		
		StopCoroutine(AssignProfilePics());
		StartCoroutine(AssignProfilePics());
	}
	
	private void OnEnable()
	{
	}
	
	/// <summary>
	/// call when the Profile Pics are downloaded.
	/// </summary>
	/// <returns>The profile pics.</returns>
	IEnumerator AssignProfilePics()
	{
		for (int i=0;i<Achievements.Length;i++) 
		{	
			// Uses the same index as the row, so playersProfilePics_WC needs at least as many
			// entries as there are rows. Every texture is assigned before the single yield.
			Achievements[i].gameObject.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = SocialManager.instance.playersProfilePics_WC[i];
		}
		yield return null;
	}
}

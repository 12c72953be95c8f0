/*
 * Builds one row per weekly-challenge winner from the FacebookUserData arrays, including the week
 * range. Rows are stacked 300 units apart under this object and registered in the static
 * winners_Dic so WeeklyChallengeTabEventListener can destroy them. Profile textures come from
 * SocialManager by the same index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeeklyChallengeWinnersList : MonoBehaviour 
{
	public GameObject[] Achievements;
	public GameObject Achievement;
	
	public static int FriendsListNum;
	public static WeeklyChallengeWinnersList instance = null;
	/// <summary>
	/// Keys are row indices 0..n-1. Add throws on an existing key, so the dictionary must be
	/// cleared before ShowWinnersList runs again.
	/// </summary>
	public static Dictionary<int,GameObject> winners_Dic = new Dictionary<int, GameObject>();
	
	void Awake()
	{
		instance = this;
	}
	
	public void ShowWinnersList()
	{
		FriendsListNum = FacebookUserData.WinnersCount_WC;
		
		Achievements = new GameObject[FriendsListNum];
		
		for (int i=0;i<FriendsListNum;i++) 
		{	
			Achievements[i] = (GameObject)Instantiate(Achievement);
			Achievements[i].transform.parent = this.gameObject.transform;
			Achievements[i].transform.localScale = this.transform.localScale;
			// Row i sits at y = -300·i, so the second row is at -300.
			Achievements[i].transform.localPosition = new Vector3(0,-i*300,0);
			
			Achievements[i].gameObject.transform.FindChild("FriendName").GetComponent<UILabel>().text = Fix3dTextCS.NoLang(FacebookUserData.winnerName_WC[i]);
			Achievements[i].gameObject.transform.FindChild("Score").GetComponent<UILabel>().text = FacebookUserData.winnerScore_WC[i].ToString();
			Achievements[i].gameObject.transform.FindChild("Serial Number").GetComponent<UILabel>().text = FacebookUserData.winnerRank_WC[i].ToString();
			// Shows the week as "start - end", joined from two parallel arrays at the same index.
			Achievements[i].gameObject.transform.FindChild("Week").GetComponent<UILabel>().text = FacebookUserData.winnerStartWeek_WC[i]+" - "+ FacebookUserData.winnerEndWeek_WC[i];
			winners_Dic.Add(i,Achievements[i]);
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
			// Needs winnersProfilePics_WC to hold at least as many textures as there are rows.
			// Every texture is assigned before the single yield.
			Achievements[i].gameObject.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = SocialManager.instance.winnersProfilePics_WC[i];
		}
		yield return null;
		
	}
}

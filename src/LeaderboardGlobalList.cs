/*
 * Builds the global leaderboard rows the same way as the friends list, but from the
 * FacebookUserData global arrays. Each copied row gets name, score and rank labels and is stored
 * in the static Global_Dic under its index. A coroutine then assigns pictures from SocialManager's
 * global profile pictures. LeaderboardTabEventListener calls ShowGlobalList after loading and
 * destroys the rows through Global_Dic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardGlobalList : MonoBehaviour {
	public static LeaderboardGlobalList instance = null;
	public    static int FriendsListNum;
	public    GameObject[] Achievements;
	public    GameObject Achievement;
	public    GameObject NameLabel;
	public    GameObject SerielNumberLabel; 
	public    GameObject Score;
	public	  static Dictionary<int, GameObject> Global_Dic = new Dictionary<int, GameObject>();
	void Awake()
	{
		instance = this;
		
	}
	public void ShowGlobalList()
	{
		
		// Global_Friends sizes the row array, so Global_name, Global_Score, Global_rank and
		// globalProfilePics need at least this many entries.
		FriendsListNum = FacebookUserData.Global_Friends;
		Achievements= new GameObject[FriendsListNum ];
		for(int i=0; i< FriendsListNum;i++)
		{
			
			Achievements [i] = (GameObject)Instantiate(Achievement);
			Achievements [i].transform.parent = this.gameObject.transform;
			Achievements [i].transform.localScale = this.transform.localScale;
			// Row i is placed at y = -300 × i; the fourth row (i = 3) lands at -900.
			Achievements [i].transform.localPosition = new Vector3 (0f, (-i)*300, 0f);
			Achievements [i].gameObject.transform.FindChild("FriendName").GetComponent<UILabel>().text = Fix3dTextCS.NoLang(FacebookUserData.Global_name[i]);
			Achievements [i].gameObject.transform.FindChild("Score").GetComponent<UILabel>().text =  FacebookUserData.Global_Score[i].ToString();
			Achievements [i].gameObject.transform.FindChild("Serial Number").GetComponent<UILabel>().text = FacebookUserData.Global_rank[i].ToString();
			
			// Add fails on a duplicate index, so Global_Dic has to be emptied by Destroydata
			// before rebuilding.
			Global_Dic.Add(i,Achievements [i]);
			
			
		}
		StopCoroutine(AssignProfilePics() );
		StartCoroutine(AssignProfilePics());
	}	
	void OnEnable()
	{
		
	}
	IEnumerator AssignProfilePics()
	{
		// Row i takes picture i, so picture order must match row order.
		for(int i=0; i <= Achievements.Length-1;i++)
		{
			Achievements[i].gameObject.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = SocialManager.instance.globalProfilePics[i];
			
			
		}
		
		yield return null;
		
		
	}
	
}

/*
 * Builds the friends leaderboard rows. ShowFriendsList copies one prefab per local friend under
 * this object, fills each row's name, score and rank labels from the FacebookUserData local arrays
 * and records the row in a static dictionary keyed by index. A coroutine then sets each row's
 * picture from SocialManager's local profile pictures. LeaderboardTabEventListener calls
 * ShowFriendsList once pictures are loaded and destroys the rows through the dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardFriendsList : MonoBehaviour {
	public static LeaderboardFriendsList instance = null;
	public    static int FriendsListNum;
	public    GameObject[] Achievements;
	public    GameObject Achievement;
	public    GameObject NameLabel;
	public    GameObject SerielNumberLabel; 
	public    GameObject Score;
	/// <summary>
	/// Keys run from 0 to the row count minus 1, which lets Destroydata in
	/// LeaderboardTabEventListener walk them by index.
	/// </summary>
	public	  static Dictionary<int, GameObject> Friends_Dic = new Dictionary<int, GameObject>();
	void Awake()
	{
		instance = this;
		
	}
	public void ShowFriendsList()
	{
		print ("ShowFriendsList:" +FacebookUserData.Local_Friends);
		// The count sets how many rows are built, so the name, score and rank arrays and
		// localProfilePics must each hold at least this many entries.
		FriendsListNum = FacebookUserData.Local_Friends;
		Achievements= new GameObject[FriendsListNum ];
		for(int i=0; i< FriendsListNum;i++)
		{
			
			Achievements [i] = (GameObject)Instantiate(Achievement);
			Achievements [i].transform.parent = this.gameObject.transform;
			Achievements [i].transform.localScale = this.transform.localScale;
			// Rows stack downward 300 units apart: row 0 sits at y 0 and row 2 at y -600.
			Achievements [i].transform.localPosition = new Vector3 (0f, (-i)*300, 0f);
			Achievements[i].gameObject.transform.FindChild("FriendName").GetComponent<UILabel>().text = Fix3dTextCS.NoLang(FacebookUserData.Local_name[i]);
			Achievements[i].gameObject.transform.FindChild("Score").GetComponent<UILabel>().text =  FacebookUserData.Local_Score[i].ToString();
			Achievements[i].gameObject.transform.FindChild("Serial Number").GetComponent<UILabel>().text = FacebookUserData.Local_rank[i].ToString();
			// Add throws on a key already present, so the dictionary must be cleared before the
			// next call.
			Friends_Dic.Add(i,Achievements[i]);
			
			
		}
		StopCoroutine(AssignProfilePics() );
		StartCoroutine(AssignProfilePics());
	}	
	void OnEnable()
	{

	}
	/// <summary>
	/// Every texture is assigned within the first step, before the single yield.
	/// </summary>
	IEnumerator AssignProfilePics()
	{
		for(int i=0; i <= Achievements.Length-1;i++)
		{
			Achievements[i].gameObject.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = SocialManager.instance.localProfilePics[i];
			
			
		}
		
		yield return null;
		
		
	}	
}

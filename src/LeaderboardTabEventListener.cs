/*
 * Runs the leaderboard panel's two tabs. Enabling the panel switches the three reference fonts to
 * the Arabic font and opens the friends tab. Each tab button destroys the current rows, stops any
 * pending load and starts a coroutine that shows the loading panel. The coroutine waits frame by
 * frame for SocialManager to finish parsing and loading pictures, then shows one list, hides the
 * other, sets the tab sprites and builds the rows. Disabling the panel destroys the rows and sets
 * the fonts again from the chosen language.
 */
using UnityEngine;
public class LeaderboardTabEventListener : MonoBehaviour
{
	public static LeaderboardTabEventListener instance = null;
    public GameObject FriendList;
    public GameObject GlobalList;
    public UIButton FriendTab;
    public UIButton GlobalTab;
    public UIScrollView ScrollView;
    
 	void Start()
	{
			
	}
 	/// <summary>
 	/// The friends tab is opened here each time the panel is enabled, so the panel always reopens
 	/// on friends.
 	/// </summary>
 	void OnEnable()
	{
		// ArabicFix
		GameManager.instance.referenceFont_GearedSlab.replacement = GameManager.instance.arabicFont;
		GameManager.instance.referenceFont_KirvyBold.replacement = GameManager.instance.arabicFont;
		GameManager.instance.referenceFont_KirvyLight.replacement = GameManager.instance.arabicFont;
		// ArabicFix
		
		ScrollView.ResetPosition();
		SetFriendsTab();
		FriendTab.GetComponent<UISprite>().spriteName = "tab_selected";
		GlobalTab.GetComponent<UISprite>().spriteName = "tab_unselected";

	}
		void Awake()
	{
		instance = this;
	}
		public void SetFriendsTab()
		{
		// Old rows are destroyed and both dictionaries emptied first, because ShowFriendsList adds
		// new rows from index 0 and Add would fail on leftover keys.
		Destroydata();
		ScrollView.ResetPosition();
		// Rows are built only after the coroutine's wait ends, not here. A load still waiting is
		// stopped, so only the last tab pressed builds rows.
		StopAllCoroutines();
		StartCoroutine(LoadingFriendTabSelected());
		ScrollView.ResetPosition();

		}
		/// <summary>
		/// Works like SetFriendsTab but starts the global load.
		/// </summary>
		public void SetGlobalTab()
		{
		Destroydata();
		ScrollView.ResetPosition();
		StopAllCoroutines();
		StartCoroutine(LoadingGlobalTabSelected());
		ScrollView.ResetPosition();


		}
		public System.Collections.IEnumerator LoadingFriendTabSelected()
		{
		GUIManager.instance.ShowLoadingPanel(true);
		// Both conditions are checked again every frame: the loop ends only when parsing is done
		// and the local pictures are loaded.
		while(!SocialManager.instance.LocalPicsLoaded || !SocialManager.instance.isLeaderboardsParsingDone)
		{
			Debug.Log(" Local List Profile Pics Status =" + SocialManager.instance.LocalPicsLoaded);
			
			// With zero friends no picture will arrive, so the flag is set by hand to end the
			// wait.
			if(SocialManager.instance.isLeaderboardsParsingDone && FacebookUserData.Local_Friends == 0)
			{
				SocialManager.instance.LocalPicsLoaded = true;
			}
			yield return null;
		}
			GUIManager.instance.ShowLoadingPanel(false);
		Debug.Log(" Local List Opened");
			ScrollView.ResetPosition();
			// The friends list is activated before ShowFriendsList runs, so the new rows are built
			// under an active parent.
			InfiniteRunnerStarterPackUtility.ActiveRecursively(FriendList.transform, true);
			InfiniteRunnerStarterPackUtility.ActiveRecursively(GlobalList.transform, false);
			ScrollView.ResetPosition();
			FriendTab.GetComponent<UISprite>().spriteName = "tab_selected";
			GlobalTab.GetComponent<UISprite>().spriteName = "tab_unselected";
			// NGUI's UIButton goes back to normalSprite after hover or press, so it is set along
			// with spriteName to keep the tab looking unselected.
			GlobalTab.GetComponent<UIButton>().normalSprite = "tab_unselected";
			FriendList.GetComponent<LeaderboardFriendsList>().ShowFriendsList();

		}
		public System.Collections.IEnumerator LoadingGlobalTabSelected()
		{
		GUIManager.instance.ShowLoadingPanel(true);
		while(!SocialManager.instance.GlobalPicsLoaded || !SocialManager.instance.isLeaderboardsParsingDone )
		{
			// An empty global board loads no pictures, so GlobalPicsLoaded is set to true to let
			// the loop finish.
			if(SocialManager.instance.isLeaderboardsParsingDone && FacebookUserData.Global_Friends == 0)
			{
				SocialManager.instance.GlobalPicsLoaded = true;
			}
			yield return null;
		}
			GUIManager.instance.ShowLoadingPanel(false);
			ScrollView.ResetPosition();
			InfiniteRunnerStarterPackUtility.ActiveRecursively(FriendList.transform, false);
			InfiniteRunnerStarterPackUtility.ActiveRecursively(GlobalList.transform, true);
			ScrollView.ResetPosition();
			FriendTab.GetComponent<UISprite>().spriteName = "tab_unselected";
			GlobalTab.GetComponent<UISprite>().spriteName = "tab_selected";
			GlobalTab.GetComponent<UIButton>().normalSprite = "tab_selected";
			GlobalList.GetComponent<LeaderboardGlobalList>().ShowGlobalList();
			

		}
	/// <summary>
	/// Rows are removed on close, so the next open rebuilds them from current data.
	/// </summary>
	void OnDisable()
	{
		Destroydata();
		ScrollView.ResetPosition();
		// ArabicFix
		if (((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() != "Arabic") {
			GameManager.instance.referenceFont_GearedSlab.replacement = GameManager.instance.font_GearedSlab;
			GameManager.instance.referenceFont_KirvyBold.replacement = GameManager.instance.font_KirvyBold;
			GameManager.instance.referenceFont_KirvyLight.replacement = GameManager.instance.font_KirvyLight;
		} else {		// For Arabic
			GameManager.instance.referenceFont_GearedSlab.replacement = GameManager.instance.arabicFont;
			GameManager.instance.referenceFont_KirvyBold.replacement = GameManager.instance.arabicFont;
			GameManager.instance.referenceFont_KirvyLight.replacement = GameManager.instance.arabicFont;
		}
		// ArabicFix
		
	}
	/// <summary>
	/// Destroys every row by index from 0 to Count - 1, matching the keys the list classes add,
	/// then clears both dictionaries.
	/// </summary>
	void Destroydata()
	{
		for(int i=0;i< LeaderboardFriendsList.Friends_Dic.Count;i++)
		{
			
			Destroy(LeaderboardFriendsList.Friends_Dic[i]);
			
		}
		for(int j=0;j<LeaderboardGlobalList.Global_Dic.Count;j++)
		{
			
			Destroy(LeaderboardGlobalList.Global_Dic[j]);
			
		}
		
		LeaderboardFriendsList.Friends_Dic.Clear();
		LeaderboardGlobalList.Global_Dic.Clear();
		
	}
}

/*
 * Switches the weekly-challenge screen between its players and winners tabs. Each tab press
 * destroys existing rows, stops any pending load and starts a coroutine. That coroutine shows the
 * loading panel, polls SocialManager's parse and picture flags each frame, then activates one
 * list, sets the tab sprites and builds the rows. Enabling the screen points the three reference
 * fonts at the Arabic font and opens the players tab. Disabling it clears the rows and sets the
 * fonts again by the selected language.
 */
using UnityEngine;
using System.Collections;

public class WeeklyChallengeTabEventListener : MonoBehaviour 
{
	public GameObject PlayersList;
	public GameObject WinnersList;
	public UIButton PlayersTab;
	public UIButton WinnersTab;
	public static WeeklyChallengeTabEventListener instance = null;
	public UIScrollView ScrollView;
	
	private void Start()
	{
	}
	
	private void OnEnable()
	{
		// While this screen is enabled, all three reference fonts use arabicFont whatever the
		// language; OnDisable sets them back.
		GameManager.instance.referenceFont_GearedSlab.replacement  = GameManager.instance.arabicFont;
		GameManager.instance.referenceFont_KirvyBold.replacement  = GameManager.instance.arabicFont;
		GameManager.instance.referenceFont_KirvyLight.replacement  = GameManager.instance.arabicFont;
		ScrollView.ResetPosition();
		SetPlayersTab();
		PlayersTab.GetComponent<UISprite>().spriteName = "tab_selected";
		WinnersTab.GetComponent<UISprite>().spriteName = "tab_unselected";
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public void SetPlayersTab()
	{
		// Rows from both lists are destroyed and their dictionaries emptied, so the list classes
		// can Add keys from 0 again without a duplicate-key exception.
		Destroydata();
		ScrollView.ResetPosition();
		// A load still waiting is stopped, so only the last tab pressed builds rows.
		StopAllCoroutines();
		StartCoroutine(LoadingPlayersTabSelected());
		ScrollView.ResetPosition();
	}
	
	public void SetWinnersTab()
	{
		Destroydata();
		ScrollView.ResetPosition();
		StopAllCoroutines();
		StartCoroutine(LoadingWinnersTabSelected());
		ScrollView.ResetPosition();
	}
	
	public IEnumerator LoadingPlayersTabSelected()
	{
		GoogleAnalyticsV3.instance.LogEvent ("WeeklyChallengeScreens", "ActivePlayersScreen", string.Empty, 0);
		GUIManager.instance.ShowLoadingPanel(true);
		// Waits until both the parse flag and the pictures flag are true. With zero players no
		// pictures will ever arrive, so the flag is forced true here to end the wait.
		while(!SocialManager.instance.PlayerPicsLoaded_WC||!SocialManager.instance.isWeeklyChallengeParsingDone)
		{
			if(SocialManager.instance.isWeeklyChallengeParsingDone && FacebookUserData.playersCount_WC == 0)
				SocialManager.instance.PlayerPicsLoaded_WC = true;
			
			yield return null;
		}
		ScrollView.ResetPosition();
		
		InfiniteRunnerStarterPackUtility.ActiveRecursively(PlayersList.transform,true);
		InfiniteRunnerStarterPackUtility.ActiveRecursively(WinnersList.transform,false);
		ScrollView.ResetPosition();
		PlayersTab.GetComponent<UISprite>().spriteName = "tab_selected";
		WinnersTab.GetComponent<UISprite>().spriteName = "tab_unselected";
		WinnersTab.GetComponent<UIButton>().normalSprite = "tab_unselected";
		// Rows are built only after the wait, so AssignProfilePics finds the downloaded textures
		// in SocialManager.
		PlayersList.GetComponent<WeeklyChallengePlayersList>().ShowPlayersList();
		GUIManager.instance.ShowLoadingPanel(false);
		Debug.Log("ShowLoadingPanel false");
		
	}
	
	public IEnumerator LoadingWinnersTabSelected()
	{
		Debug.Log ("LoadingWinnersTabSelected");
		GUIManager.instance.ShowLoadingPanel(true);
		GoogleAnalyticsV3.instance.LogEvent ("WeeklyChallengeScreens", "WinnersScreen", string.Empty, 0);
		while(!SocialManager.instance.WinnerPicsLoaded_WC||!SocialManager.instance.isWeeklyChallengeParsingDone)
		{
			Debug.Log (" LoadingWinnersTabSelected =" + SocialManager.instance.WinnerPicsLoaded_WC.ToString());
			// The same escape as on the players tab: with zero winners, no pictures are awaited.
			if(SocialManager.instance.isWeeklyChallengeParsingDone && FacebookUserData.WinnersCount_WC == 0)
				SocialManager.instance.WinnerPicsLoaded_WC = true;
			yield return null;
		}	
		ScrollView.ResetPosition();
		InfiniteRunnerStarterPackUtility.ActiveRecursively(PlayersList.transform,false);
		InfiniteRunnerStarterPackUtility.ActiveRecursively(WinnersList.transform,true);
		ScrollView.ResetPosition();
		PlayersTab.GetComponent<UISprite>().spriteName = "tab_unselected";
		WinnersTab.GetComponent<UISprite>().spriteName = "tab_selected";
		WinnersTab.GetComponent<UIButton>().normalSprite = "tab_selected";
		WinnersList.GetComponent<WeeklyChallengeWinnersList>().ShowWinnersList();
		GUIManager.instance.ShowLoadingPanel(false);

	}
	
	private void OnDisable()
	{
		Destroydata ();
		ScrollView.ResetPosition();
		// Compares the language enum's name. Any language but Arabic gets the regular fonts back.
		if( ((LanguageSelectionType)DataManager.instance.getLanguage()).ToString()!= "Arabic")
		{
			GameManager.instance.referenceFont_GearedSlab.replacement  = GameManager.instance.font_GearedSlab;
			GameManager.instance.referenceFont_KirvyBold.replacement  = GameManager.instance.font_KirvyBold;
			GameManager.instance.referenceFont_KirvyLight.replacement  = GameManager.instance.font_KirvyLight;
		}
		else 
		{
			GameManager.instance.referenceFont_GearedSlab.replacement  = GameManager.instance.arabicFont;
			GameManager.instance.referenceFont_KirvyBold.replacement  = GameManager.instance.arabicFont;
			GameManager.instance.referenceFont_KirvyLight.replacement  = GameManager.instance.arabicFont;
			
		}
	}
	
	private void Destroydata ()
	{
		// Indexes by 0..Count-1, which matches the contiguous keys the list classes add.
		for(int i=0;i < WeeklyChallengePlayersList.players_Dic.Count; i++)
		{
			GameObject.Destroy(WeeklyChallengePlayersList.players_Dic[i]);
		}
		for(int i=0;i < WeeklyChallengeWinnersList.winners_Dic.Count; i++)
		{
			GameObject.Destroy(WeeklyChallengeWinnersList.winners_Dic[i]);
		}
		WeeklyChallengePlayersList.players_Dic.Clear();
		WeeklyChallengeWinnersList.winners_Dic.Clear();
	}
}

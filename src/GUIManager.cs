using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {
	public static GUIManager instance;
	public static bool ispopupOn;
	public static GameObject PopupObject;
	public static bool bStoreFromEndGameScreen;
	public GameObject mainMenuPanel;
	public GameObject inGamePanel;
	public GameObject countdownPanel;
	public GameObject storePanel;
	public GameObject endGamePanel;
	public GameObject pausePanel;
	public GameObject missionsPanel;
	public GameObject upgradesPanel;
	public GameObject revivePanel;
	public GameObject loadingPanel;
	public GameObject MainMenuPopUp;
	public GameObject RateusPanel;
	public GameObject ErrorPopUpForTapjoy;
	public GameObject CallBack_Object;
	public GameObject pauseButton;
	public GameObject inGameRightPanel_HeadStart;
	public GameObject inGameRightPanel_MegaHeadStart;
	public GameObject facebookLikeUsButton;
	public GameObject watchVideoButton;
	public UILabel endGameScore;
	public UILabel endGameCoins;
	public UILabel missionSceenScore;
	public UILabel missionNotificationText;
	public UILabel Feedback_Conf_Text;
	public bool isReviveUsed;
	public bool isFromWeeklyChallenge;
	public bool leaderBoardFromGame;
	public bool isinClothStore;
	public bool shouldGetBackToClothsStore;
	public int playerindex;
	public GameObject mainMenuLeftPanel;
	public GameObject missionCompletePanel;
	public GameObject settingsPanel;
	public GameObject creditsPanel;
	public GameObject achievementsPanel;
	public GameObject levelUpPanel;
	public GameObject levelNextPanel;
	public GameObject badgeUnlockPanel;
	public GameObject quitPopUp;
	public GameObject revivePopUp;
	public GameObject customizationPopUp;
	public GameObject dailyChallengePopUp;
	public GameObject feedbackTextPopUp;
	public GameObject feedbackConfPopUp;
	public GameObject noNetworkPopUp;
	public GameObject missionNotification;
	public GameObject powerUpIndicator;
	public UILabel powerUpName;
	public UILabel levelUpBonusCoins;
	public UILabel nextLevel;
	public UILabel dailyChallengeWord;
	public UILabel dailyChallengeLetters;
	public UILabel[] achievementLabels;
	float powerUpTimeLeft;
	float notificationEndTime;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Without a network the game opens on the no-network popup; CheckInternetAgain closes it once reachable.
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			activateObject(noNetworkPopUp,true);
		}
	}

	void Update()
	{
		// The power-up indicator goes once its time of running is up or the run's power-ups are reset,
		// the mission notification once its time is up.
		if(GameManager.instance.isGameActive() && !GameManager.instance._gamePaused)
		{
			powerUpTimeLeft-=Time.deltaTime;
		}
		if(powerUpTimeLeft<0 || PowerUpManager.instance.getActivePowerUp()==PowerUpTypes.None)
		{
			powerUpIndicator.SetActive(false);
		}
		if(Time.time>notificationEndTime)
		{
			missionNotification.SetActive(false);
		}
	}

	void activateObject(GameObject obj, bool activate)
	{
		InfiniteRunnerStarterPackUtility.ActiveRecursively(obj.transform, activate);
	}

	// Closes the open popup; the given one becomes the open popup, shown or not, which Back, Pause
	// and DisablePopup close.
	void ShowPopUp(GameObject popUp, bool show)
	{
		if(PopupObject!=null)
		{
			activateObject(PopupObject,false);
		}
		PopupObject=popUp;
		ispopupOn=show;
		activateObject(popUp,show);
	}

	// Shows the state's panel and hides the other screens; popups stay as they are.
	public void showGUI(GUIState state)
	{
		// In the order of GUIState.
		GameObject[] panels = { mainMenuPanel, inGamePanel, pausePanel, endGamePanel, missionCompletePanel, missionsPanel, storePanel, upgradesPanel, settingsPanel, levelUpPanel, levelNextPanel, badgeUnlockPanel };
		for(int i=0;i<panels.Length;i++)
		{
			// The pause panel shows over the run's panel.
			panels[i].SetActive(i==(int)state || (state==GUIState.Pause && panels[i]==inGamePanel));
		}
		creditsPanel.SetActive(false);
		achievementsPanel.SetActive(false);
		ProfileManager.instance.profilePanel.gameObject.SetActive(false);
		leaderboardPanel.SetActive(false);
		weeklyChallengePanel.SetActive(false);
		switch(state)
		{
		case GUIState.InGame:
			// A run starting (not a resume) brings back the pause button and the head starts the player has.
			if(!GameManager.instance.isGameActive())
			{
				pauseButton.SetActive(true);
				activateObject(inGameRightPanel_HeadStart,DataManager.instance.GetHeadStartCount()>0);
				activateObject(inGameRightPanel_MegaHeadStart,DataManager.instance.GetMegaHeadStartCount()>0);
			}
			break;
		case GUIState.Missions:
			missionSceenScore.text=DataManager.instance.GetTotalCoins().ToString();
			MissionManager.instance.UpdateDescription();
			MissionManager.instance.UpdateActiveMissionStatus();
			break;
		case GUIState.MissionComplete:
			MissionManager.instance.AddStarsOfCompletedMissions();
			break;
		case GUIState.Upgrade:
			UpgradeData.instance.ShowUpgradeData();
			break;
		case GUIState.LevelUp:
			levelUpBonusCoins.text=LevelUpManager.instance.GetBonusCoinsForCurrentLevel().ToString();
			break;
		case GUIState.LevelNext:
			nextLevel.text=PopupTexts.instance.LevelNum()+" "+(DataManager.instance.GetProgressionLevel()+1);
			break;
		}
	}
	public void ActivateMainMenuPanel()
	{
		showGUI(GUIState.MainMenu);
	}
	public void ToggleMainMenuPanel(bool show)
	{
		mainMenuPanel.SetActive(show);
	}
	public void TogglePauseMenu(bool show)
	{
		pausePanel.SetActive(show);
	}
	public void ToggleRevivePanel(bool show)
	{
		activateObject(revivePanel,show);
	}
	public void ToggleCountdownPanel(bool show)
	{
		countdownPanel.SetActive(show);
	}
	public void ToggleStorePanel(bool show)
	{
		storePanel.SetActive(show);
	}
	public void showMainMenuLeftPanel()
	{
		mainMenuLeftPanel.SetActive(true);
	}
	public void hideMainMenuLeftPanel()
	{
		mainMenuLeftPanel.SetActive(false);
	}
	public void hideSettings()
	{
		settingsPanel.SetActive(false);
	}
	public void hideUpgradesScreen()
	{
		upgradesPanel.SetActive(false);
		ToggleMainMenuPanel(true);
	}
	public void showCreditsPanel()
	{
		settingsPanel.SetActive(false);
		creditsPanel.SetActive(true);
	}
	public void HideMissions()
	{
		missionsPanel.SetActive(false);
		ToggleMainMenuPanel(true);
	}
	// Lists every achievement with its description, and whether it is completed.
	public void ShowAchiements()
	{
		ToggleMainMenuPanel(false);
		achievementsPanel.SetActive(true);
		Achievement[] achievements=AchievementManager.instance.achievements;
		for(int i=0;i<achievementLabels.Length;i++)
		{
			achievementLabels[i].text=Fix3dTextCS.Arabic(achievements[i].GetName()+" - "+achievements[i].GetAchievementDescription(),achievementLabels[i])+(achievements[i].IsCompleted()?" - "+PopupTexts.instance.MissionCompleted():"");
		}
	}
	public void HideAchievements()
	{
		achievementsPanel.SetActive(false);
		ToggleMainMenuPanel(true);
	}
	// ProfileManager fills the page each time its panel is shown.
	public void ShowProfile()
	{
		ToggleMainMenuPanel(false);
		ProfileManager.instance.profilePanel.gameObject.SetActive(true);
	}
	public void HideStats()
	{
		ProfileManager.instance.profilePanel.gameObject.SetActive(false);
		ToggleMainMenuPanel(true);
	}
	public void ShowMainMenuPopUp()
	{
		ShowPopUp(MainMenuPopUp,true);
	}
	public void ShowQuitPopup()
	{
		ShowPopUp(quitPopUp,true);
	}
	public void ShowRevivePopUp()
	{
		ShowPopUp(revivePopUp,true);
	}
	public void ShowRateusPopup(bool show)
	{
		activateObject(RateusPanel,show);
	}
	public void CustomizationPopup(bool show)
	{
		activateObject(customizationPopUp,show);
	}
	// Today's word and the letters picked up so far; DisablePopup closes it.
	public void DailyChallengePanel(bool show)
	{
		dailyChallengeWord.text=Fix3dTextCS.Arabic(GameManager.instance.GetDailyChallengeWord(),dailyChallengeWord);
		dailyChallengeLetters.text=Fix3dTextCS.Arabic(DataManager.instance.GetActiveDailyChallengePickedUpWord(),dailyChallengeLetters);
		activateObject(dailyChallengePopUp,show);
		ispopupOn=show;
		PopupObject=dailyChallengePopUp;
	}
	public void FeedBaack_ConformationPopup(bool show)
	{
		activateObject(feedbackConfPopUp,show);
	}
	public void FeedBaack_TextPopup(bool show)
	{
		activateObject(feedbackTextPopUp,show);
	}
	public void ShowLoadingPanel(bool show)
	{
		activateObject(loadingPanel,show);
	}
	// The caller sets missionNotificationText; it shows for three seconds.
	public void ShowMissionNotification()
	{
		missionNotification.SetActive(true);
		notificationEndTime=Time.time+3f;
	}
	public void StartCoroutineForInternetCheck()
	{
		StartCoroutine(CheckInternet());
	}
	IEnumerator CheckInternet()
	{
		while(Application.internetReachability==NetworkReachability.NotReachable)
		{
			yield return new WaitForSeconds(1f);
		}
		activateObject(noNetworkPopUp,false);
	}
	// Shows the power-up's indicator for its length, or hides it when the power-up ends.
	public void activatePowerUp(PowerUpTypes powerUpType, bool active, float length)
	{
		powerUpName.text=powerUpType.ToString();
		powerUpIndicator.SetActive(active);
		powerUpTimeLeft=length;
	}
	// The run's score and coins; ScoreAnimation and CoinsRollingAnimation then roll them up.
	public void gameOver()
	{
		endGameScore.text=DataManager.instance.getScore(false).ToString();
		endGameCoins.text=DataManager.instance.getLevelCoins().ToString();
		if(FacebookCombo.isSessionValid())
		{
			StartCoroutine(SocialManager.instance.UpdateWeeklyChallengePoints());
		}
	}
	public GameObject storeClothsPanel;
	public GameObject storeNaansPanel;
	public GameObject storePowerUpsPanel;
	public GameObject storeSecretBoxPanel;
	public GameObject buyMoreCoinsPopup;
	public GameObject iapPopup;
	public GameObject fullyUpgradePopup;
	public GameObject zainPopup;
	// store
	public void ShowStoreCloths()
	{
		ShowStorePage(storeClothsPanel);
		StoreViewCustomCharacter.instance.DisplayOrHidePriceAndBuyButton();
	}
	public void ShowStoreNaans()
	{
		ShowStorePage(storeNaansPanel);
	}
	// From the revive popup: the pause panel stays the one to go back to.
	public void ShowStoreNaans_Revive()
	{
		ShowStoreNaans();
	}
	public void ShowStorePowerUps()
	{
		ShowStorePage(storePowerUpsPanel);
	}
	public void ShowStoreSecretBox()
	{
		ShowStorePage(storeSecretBoxPanel);
	}
	// Opens the store if it is not open, on the given page; isinClothStore tells whether that is the clothes.
	void ShowStorePage(GameObject page)
	{
		if(!storePanel.activeSelf)
		{
			showGUI(GUIState.Store);
		}
		storeClothsPanel.SetActive(page==storeClothsPanel);
		storeNaansPanel.SetActive(page==storeNaansPanel);
		storePowerUpsPanel.SetActive(page==storePowerUpsPanel);
		storeSecretBoxPanel.SetActive(page==storeSecretBoxPanel);
		isinClothStore=page==storeClothsPanel;
	}
	public void removeStoreItemPreview()
	{
		StoreViewCustomCharacter.instance.SetOriginalCostume();
	}
	public void ShowBuyMoreCoinsPopup()
	{
		ShowPopUp(buyMoreCoinsPopup,true);
	}
	public void HideBuyMoreCoinsPopup()
	{
		ShowPopUp(buyMoreCoinsPopup,false);
	}
	public void ShowIAPPopup(bool show)
	{
		ShowPopUp(iapPopup,show);
	}
	public void ShowFullyUpgradePopup(bool show)
	{
		ShowPopUp(fullyUpgradePopup,show);
	}
	public void Zainpopup(bool show)
	{
		ShowPopUp(zainPopup,show);
	}
	public void ShowErrorPopUpForTapjoy()
	{
		ShowPopUp(ErrorPopUpForTapjoy,true);
	}
	public GameObject leaderboardPanel;
	public GameObject weeklyChallengePanel;
	public GameObject facebookPopUp;
	public GameObject errorPopUp;
	public GameObject shareErrorPopUp;
	public GameObject badgeShareErrorPopUp;
	public GameObject facebookAchievementsPopUp;
	public GameObject nextFriend;
	public UILabel nextFriendName;
	public UILabel nextFriendScore;
	System.Collections.Generic.List<string> friendsName = new System.Collections.Generic.List<string>();
	System.Collections.Generic.List<long> friendsScore = new System.Collections.Generic.List<long>();
	// social
	public void ShowFacebookPopUp()
	{
		ShowPopUp(facebookPopUp,true);
	}
	public void showFacebookLoginScreen()
	{
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			ShowErrorPopUp();
			return;
		}
		if(!FacebookCombo.isSessionValid())
		{
			string[] permissions={"email","user_friends","user_birthday"};
			FacebookCombo.loginWithReadPermissions(permissions);
		}
		// The weekly challenge fetches its own lists; the profile then only shows the leaderboard
		// when the leaderboard asked for the login.
		if(isFromWeeklyChallenge)
		{
			ShowWeeklyChallengeScreen();
		}
		GameManager.instance.GetFacebookProfile(!isFromWeeklyChallenge);
	}
	public void ShowLeaderboards()
	{
		ToggleMainMenuPanel(false);
		activateObject(leaderboardPanel,true);
	}
	public void HideLeaderboard()
	{
		activateObject(leaderboardPanel,false);
		ToggleMainMenuPanel(true);
	}
	public void ShowWeeklyChallengeScreen()
	{
		StartCoroutine(LoadWeeklyChallengeScreen());
	}
	IEnumerator LoadWeeklyChallengeScreen()
	{
		ShowLoadingPanel(true);
		yield return SocialManager.instance.GetWeeklyChallengeData();
		// No parsed reply (no network or no server): the screen would wait for it forever.
		if(!SocialManager.instance.isWeeklyChallengeParsingDone)
		{
			ShowLoadingPanel(false);
			ShowErrorPopUp();
			yield break;
		}
		ToggleMainMenuPanel(false);
		activateObject(weeklyChallengePanel,true);
	}
	public void HideWeeklyChallengeScreen()
	{
		activateObject(weeklyChallengePanel,false);
		ToggleMainMenuPanel(true);
	}
	public void ShowErrorPopUp()
	{
		ShowPopUp(errorPopUp,true);
	}
	public void ShareErrorPopUp(bool show)
	{
		ShowPopUp(shareErrorPopUp,show);
	}
	public void BadgeShareErrorPopUp(bool show)
	{
		ShowPopUp(badgeShareErrorPopUp,show);
	}
	public void ShowFacebookAchievemetns(bool show)
	{
		ShowPopUp(facebookAchievementsPopUp,show);
	}
	public IEnumerator GetFacebookFriendsData()
	{
		wwwRequest.WWWRequest request = GameObject.Find("WWWRequest").GetComponentInChildren<wwwRequest.WWWRequest>();
		System.Collections.Generic.Dictionary<string,string> post = new System.Collections.Generic.Dictionary<string,string>();
		post.Add("id", PlayerPrefs.GetFloat("PlayerID",0).ToString());
		post.Add("accessToken", FacebookCombo.getAccessToken());
		post.Add("lang", "en");
		string JSONString = MiniJSON.Json.Serialize(post);
		post = new System.Collections.Generic.Dictionary<string,string>();
		post.Add("data", JSONString);
		post.Add("auth", DataManager.CreateSignature(JSONString));
		yield return request.POST_Friends("https://api.game-backend.example/version101/Friends", post);
	}
	// Keeps the friends other than the player, best first as the server ranks them.
	public void AccessFriendsData(string json)
	{
		friendsName.Clear();
		friendsScore.Clear();
		System.Collections.Generic.Dictionary<string,object> data = MiniJSON.Json.Deserialize(json) as System.Collections.Generic.Dictionary<string,object>;
		foreach(System.Collections.Generic.Dictionary<string,object> friend in (System.Collections.Generic.List<object>)data["friendsPoints"])
		{
			if(friend["id"].ToString()!=PlayerPrefs.GetFloat("PlayerID",0).ToString())
			{
				friendsName.Add((string)friend["name"]);
				friendsScore.Add((long)friend["points"]);
			}
		}
	}
	// Shows the friend to beat in this run, if there is one.
	public void GetFriendsData()
	{
		activateObject(nextFriend,playerindex>=0);
		if(playerindex>=0)
		{
			nextFriendName.text=friendsName[playerindex];
			nextFriendScore.text=friendsScore[playerindex].ToString();
		}
	}
	// The friend just above the player's best score, or -1 when no friend is ahead.
	public int GetNextFriend()
	{
		for(int i=friendsScore.Count-1;i>=0;i--)
		{
			if(friendsScore[i]>DataManager.instance.getHighScore())
			{
				return i;
			}
		}
		return -1;
	}
}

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

	public void showGUI(GUIState state) { }
	public void ActivateMainMenuPanel() { }
	public void ToggleMainMenuPanel(bool show) { }
	public void TogglePauseMenu(bool show) { }
	public void ToggleRevivePanel(bool show) { }
	public void ToggleCountdownPanel(bool show) { }
	public void ToggleStorePanel(bool show) { }
	public void showMainMenuLeftPanel() { }
	public void hideMainMenuLeftPanel() { }
	public void hideSettings() { }
	public void hideUpgradesScreen() { }
	public void showCreditsPanel() { }
	public void HideMissions() { }
	public void ShowAchiements() { }
	public void HideAchievements() { }
	public void ShowProfile() { }
	public void HideStats() { }
	public void ShowMainMenuPopUp() { }
	public void ShowQuitPopup() { }
	public void ShowRevivePopUp() { }
	public void ShowRateusPopup(bool show) { }
	public void CustomizationPopup(bool show) { }
	public void DailyChallengePanel(bool show) { }
	public void FeedBaack_ConformationPopup(bool show) { }
	public void FeedBaack_TextPopup(bool show) { }
	public void ShowLoadingPanel(bool show) { }
	public void ShowMissionNotification() { }
	public void StartCoroutineForInternetCheck() { }
	public void activatePowerUp(PowerUpTypes powerUpType, bool active, float length) { }
	public void gameOver() { }
	// store
	public void ShowStoreCloths() { }
	public void ShowStoreNaans() { }
	public void ShowStoreNaans_Revive() { }
	public void ShowStorePowerUps() { }
	public void ShowStoreSecretBox() { }
	public void removeStoreItemPreview() { }
	public void ShowBuyMoreCoinsPopup() { }
	public void HideBuyMoreCoinsPopup() { }
	public void ShowIAPPopup(bool show) { }
	public void ShowFullyUpgradePopup(bool show) { }
	public void Zainpopup(bool show) { }
	public void ShowErrorPopUpForTapjoy() { }
	// social
	public void ShowFacebookPopUp() { }
	public void showFacebookLoginScreen() { }
	public void ShowLeaderboards() { }
	public void HideLeaderboard() { }
	public void ShowWeeklyChallengeScreen() { }
	public void HideWeeklyChallengeScreen() { }
	public void ShowErrorPopUp() { }
	public void ShareErrorPopUp(bool show) { }
	public void BadgeShareErrorPopUp(bool show) { }
	public void ShowFacebookAchievemetns(bool show) { }
	public IEnumerator GetFacebookFriendsData() { yield return null; }
	public void AccessFriendsData(string json) { }
	public void GetFriendsData() { }
	public int GetNextFriend() { return 0; }
}

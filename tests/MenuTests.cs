/*
 * Drives the menus as a player would, with typed clicks, taps and waits on a fresh Game. The tests
 * then check which screens are shown, what the "show" command prints, and the saved settings.
 * Several tests relaunch with keepPrefs to see that a choice survives. Others first put the GUI in
 * a state directly (showGUI, star counts, levels) and then click.
 */
using System;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;

/// <summary>The menus through their buttons (GUIClickEventReceiver.OnClick) on the real scene.</summary>
public class MenuTests
{
	static GUIManager Gui { get { return GUIManager.instance; } }
	static DataManager Data { get { return DataManager.instance; } }

	/// <summary>
	/// Each row gives the buttons to click, comma-separated and spelled as they are in the scene,
	/// then the screen tag expected in the "show" output and the back button. The left main menu is
	/// the only screen shown beside the main menu; every other screen replaces it.
	/// </summary>
	[Theory]
	[InlineData("Settings", "Settings", "BackFromSettings")]
	[InlineData("Missions", "Missions", "BackFromMissions")]
	[InlineData("MainMemuLeft", "MainMenuLeft", "BackFromMainMenuLeft")]
	[InlineData("MainMemuLeft,Stats", "Profile", "BackFromProfile")]
	[InlineData("MainMemuLeft,Achievements", "Achievements", "BackFromAchievements")]
	public void MainMenuOpensEachScreenAndBackReturns(string clicks, string screen, string back)
	{
		var game = new Game();
		foreach (var click in clicks.Split(',')) game.Run("click " + click);
		var shown = game.Run("show");
		Assert.Contains("[" + screen + "]", shown);
		Assert.Equal(screen == "MainMenuLeft", shown.Contains("[MainMenu]"));
		game.Run("click " + back, "wait 1");
		shown = game.Run("show");
		Assert.Contains("[MainMenu]", shown);
		Assert.DoesNotContain("[" + screen + "]", shown);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SettingsTogglesAreSavedAndArabicMirrorsTheLayout()
	{
		var game = new Game();
		// One tap on each toggle turns music, sound effects and the tutorial off, and the
		// sound-effect volume drops to 0.
		game.Run("click Settings", "tap MusicToggle", "tap SFXToggle", "tap TutorialToggle");
		Assert.False(Data.getMusicState());
		Assert.False(Data.getSFXState());
		Assert.False(Data.getTutorialState());
		Assert.Equal(0f, Game.Find("Game").GetComponent<AudioManager>().soundEffectsVolume);
		// The back button's transform is kept so that the same object can be checked after each
		// switch. Arabic mirrors it to x 420 with a horizontal flip, and English puts it back at
		// -420 unflipped.
		var back = Game.Find("Btn_BackFromSettings").transform;

		// The screen is left and reopened before the check. The title is compared with the Arabic
		// text as ArabicFixer shapes it, and referenceFont_KirvyBold is expected to point at the
		// Arabic font.
		game.Run("tap ArabicToggle", "click BackFromSettings", "wait 1", "click Settings");
		Assert.Equal(1, Data.getLanguage());
		Assert.Same(GameManager.instance.arabicFont, GameManager.instance.referenceFont_KirvyBold.replacement);
		Assert.Contains("Title=" + ArabicFixer.Fix("الإعدادات"), game.Run("show"));
		Assert.True(Gui.settingsPanel.GetComponent<SettingsEventReceiver>().arabicLanguage.value);
		Assert.Equal(420f, back.localPosition.x);
		Assert.Equal(UIBasicSprite.Flip.Horizontally, back.GetComponent<UISprite>().flip);

		game.Run("tap EnglishToggle", "click BackFromSettings", "wait 1", "click Settings");
		Assert.Equal(0, Data.getLanguage());
		Assert.Contains("Title=Settings", game.Run("show"));
		Assert.Equal(-420f, back.localPosition.x);
		Assert.Equal(UIBasicSprite.Flip.Nothing, back.GetComponent<UISprite>().flip);
	}

	[Fact]
	public void AfterARestartInArabicTheSettingsScreenIsInArabic()
	{
		// The second Game keeps the first one's prefs file, so the Arabic chosen there is expected
		// back at start-up, with its toggle on.
		new Game().Run("click Settings", "tap ArabicToggle");
		var shown = new Game(keepPrefs: true).Run("click Settings", "show");
		Assert.Contains("Title=" + ArabicFixer.Fix("الإعدادات"), shown);
		Assert.Contains("ArabicToggle=on", shown);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheMainMenusTutorialButtonTurnsTheTutorialAsSettingsShowIt()
	{
		var game = new Game();
		// The tutorial starts on, so the main menu's button turns it off, and the settings toggle
		// agrees. After the relaunch the tutorial objects stay hidden, and a second press turns
		// the tutorial on again.
		Assert.DoesNotContain("TutorialToggle=on", game.Run("click ToggleTutorial", "click Settings", "show"));
		Assert.False(Data.getTutorialState());
		game = new Game(keepPrefs: true);
		Assert.False(InfiniteObjectGenerator.instance.tutorialObjects.activeSelf);
		Assert.Contains("TutorialToggle=on", game.Run("click ToggleTutorial", "click Settings", "show"));
	}

	[Fact]
	public void ProfileShowsTheStatsStarsAndBadgesReached()
	{
		var game = new Game();
		// Twenty-five increments show as "Level 26", one above the progression level, which is
		// past the bronze badge's 25; the silver sprite keeps an empty name. With one star, the
		// first star of the first row is filled and the second is empty.
		for (int i = 0; i < 25; i++) Data.IncrementProgressionLevel();
		Data.setHighScore(1234);
		Data.UpdateStarCount(1);
		game.Run("click MainMemuLeft", "click Stats");
		var profile = ProfileManager.instance;
		var shown = game.Run("show");
		Assert.Contains("CurrentLevel=Level 26", shown);
		Assert.Contains("StatValue1=1234", shown);
		Assert.Equal("star", profile.currentStarGrid.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName);
		Assert.Equal("star_empty", profile.currentStarGrid.GetChild(0).GetChild(1).GetComponent<UISprite>().spriteName);
		Assert.Equal("badge_bronze", profile.BronzeBadge.spriteName);
		Assert.Equal("", profile.SliverBadge.spriteName);
	}

	[Fact]
	public void ProfileStarsHiddenByAnEarlierLevelShowWhenTheNextLevelNeedsThem()
	{
		var game = new Game();
		// The profile is opened and closed once at progression 0, so its star rows are laid out
		// for that level before the level grows.
		game.Run("click MainMemuLeft", "click Stats", "click BackFromProfile");
		for (int i = 0; i < 15; i++) Data.IncrementProgressionLevel();
		Data.UpdateStarCount(4);
		game.Run("click Stats");
		var rows = ProfileManager.instance.currentStarGrid;
		// At progression 15 with 4 stars, the fourth star of the first row is expected to be
		// active and filled.
		Assert.True(rows.GetChild(0).GetChild(3).gameObject.activeSelf);
		Assert.Equal("star", rows.GetChild(0).GetChild(3).GetComponent<UISprite>().spriteName);
		game.Run("click BackFromProfile");
		for (int i = 0; i < 75; i++) Data.IncrementProgressionLevel();
		Data.UpdateStarCount(2);
		game.Run("click Stats");
		// At progression 90 with 2 stars, the first row shows all five stars and the second row
		// four. activeInHierarchy also counts a star as hidden when its row is.
		Assert.Equal(new[] { true, true, true, true, true }, Enumerable.Range(0, 5).Select(i => rows.GetChild(0).GetChild(i).gameObject.activeSelf));
		Assert.Equal(new[] { true, true, true, true, false }, Enumerable.Range(0, 5).Select(i => rows.GetChild(1).GetChild(i).gameObject.activeInHierarchy));
		Assert.Equal("star", rows.GetChild(1).GetChild(0).GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AchievementsScreenListsEachAchievementAndWhichAreDone()
	{
		var game = new Game();
		// Only Silver_Medal is completed, so only the second line carries " - Completed". Each
		// line gives the name and the description and ends with a bar.
		AchievementManager.instance.AchievementComplete("Silver_Medal");
		var shown = game.Run("click MainMemuLeft", "click Achievements", "show");
		Assert.Contains("Achievement1=Bronze Badge - Reach level 25 |", shown);
		Assert.Contains("Achievement2=Silver Badge - Reach level 50 - Completed |", shown);
	}

	[Fact]
	public void QuitPopupNoClosesItAndYesQuits()
	{
		var game = new Game();
		game.Run("click QuitMenuPopUp");
		// Opening the popup also records it in GUIManager's static popup flag and object. No
		// clears both without quitting.
		Assert.True(Gui.quitPopUp.activeSelf);
		Assert.True(GUIManager.ispopupOn);
		Assert.Same(Gui.quitPopUp, GUIManager.PopupObject);
		game.Run("click MainmenupopupNo");
		Assert.False(Gui.quitPopUp.activeSelf);
		Assert.False(GUIManager.ispopupOn);
		Assert.False(Application.isQuitting);
		// Yes quits through Application.isQuitting, and the host sees it as a quit.
		game.Run("click QuitMenuPopUp", "click QuitGame");
		Assert.True(Application.isQuitting);
		Assert.True(game.host.Quit);
	}

	[Theory]
	[InlineData("RateUs")]
	[InlineData("NeverRate")]
	public void RateUsComesAfterAMissionLevelUntilAnswered(string answer)
	{
		var game = new Game();
		// The mission-complete screen's next button brings the rate-us popup over the end-game
		// panel. Either answer closes it and sets the rate-panel status, and after that the popup
		// is not offered again.
		Gui.showGUI(GUIState.MissionComplete);
		game.Run("click MissionCompletionNextButton");
		Assert.True(Gui.RateusPanel.activeSelf);
		Assert.True(Gui.endGamePanel.activeSelf);
		game.Run("click " + answer);
		Assert.False(Gui.RateusPanel.activeSelf);
		Assert.False(GUIManager.ispopupOn);
		Assert.True(Data.GetRatePanelStatus());
		Gui.showGUI(GUIState.MissionComplete);
		game.Run("click MissionCompletionNextButton");
		Assert.False(Gui.RateusPanel.activeSelf);
	}

	[Fact]
	public void CreditsOpenFromSettingsScrollAndGoBack()
	{
		var game = new Game();
		// Credits replace the settings panel, with the scroll expected at y 3900 straight after
		// opening. Back returns to settings, not to the main menu.
		game.Run("click Settings", "click Credits");
		Assert.True(Gui.creditsPanel.activeSelf);
		Assert.False(Gui.settingsPanel.activeSelf);
		Assert.Equal(3900f, Game.Find("CreditsScroll").transform.localPosition.y);
		game.Run("click BackFromCredits");
		Assert.False(Gui.creditsPanel.activeSelf);
		Assert.True(Gui.settingsPanel.activeSelf);
	}

	[Fact]
	public void LevelUpCollectAddsTheBonusAndLeadsToTheNextLevel()
	{
		var game = new Game();
		var levels = LevelUpManager.instance;
		// The rate-panel status is set so that the rate-us popup does not come up. The star count
		// is filled to what the current level needs, so the next button leads to the level-up
		// panel. Collecting adds the bonus to the coins, raises progression from 0 to 1 (shown as
		// "Level 2") and empties the stars.
		Data.SetRatePanelStatus(true);
		Data.UpdateStarCount(levels.GetNumberOfStarsRequiredforCurrenLevel());
		Gui.showGUI(GUIState.MissionComplete);
		int bonus = levels.GetBonusCoinsForCurrentLevel(), coins = Data.GetTotalCoins();
		Assert.Contains("BonusCoins=" + bonus, game.Run("click MissionCompletionNextButton", "show"));
		Assert.True(Gui.levelUpPanel.activeSelf);
		Assert.Contains("Level=Level 2", game.Run("click LevelUpCollect", "show"));
		Assert.Equal(coins + bonus, Data.GetTotalCoins());
		Assert.Equal(1, Data.GetProgressionLevel());
		Assert.Equal(0, Data.GetStarCount());
		game.Run("click LevelNextNext");
		Assert.True(Gui.endGamePanel.activeSelf);
	}

	/// <summary>
	/// Each row gives a progression level one below a badge's level and that badge's index: 24
	/// shows as level 25, the bronze goal. The earlier badges are given first, so this one is next
	/// to unlock. Its panel shows once, the badge and its achievement complete, and a second pass
	/// goes straight on.
	/// </summary>
	[Theory]
	[InlineData(24, 0)]
	[InlineData(49, 1)]
	[InlineData(74, 2)]
	[InlineData(99, 3)]
	public void NextLevelsBadgeIsUnlockedOnce(int level, int badge)
	{
		var game = new Game();
		Func<bool>[] has = { Data.GetBronzebadge, Data.GetSilverbadge, Data.GetGoldbadge, Data.GetPlatinumbadge };
		Action<bool>[] give = { Data.SetBronzeBadge, Data.SetSilverBadge, Data.SetGoldBadge, Data.SetPlatinumBadge };
		for (int i = 0; i < level; i++) Data.IncrementProgressionLevel();
		for (int i = 0; i < badge; i++) give[i](true);
		Data.SetRatePanelStatus(true);
		Gui.showGUI(GUIState.MissionComplete);
		game.Run("click MissionCompletionNextButton");
		Assert.True(Gui.badgeUnlockPanel.activeSelf);
		Assert.True(has[badge]());
		Assert.True(AchievementManager.instance.achievements[badge].IsCompleted());
		game.Run("click BadgeUnlockNext");
		Assert.True(Gui.endGamePanel.activeSelf);
		Gui.showGUI(GUIState.MissionComplete);
		game.Run("click MissionCompletionNextButton");
		Assert.False(Gui.badgeUnlockPanel.activeSelf);
	}

	[Fact]
	public void APressBlocksEveryButtonForOneSecond()
	{
		var game = new Game();
		// OnClick is called directly, so the presses come with no wait between them. Traced:
		// Settings at 0 s, then back at 0 s and at 0.5 s are both ignored. Back at 1.1 s is taken,
		// so an ignored press does not restart the second. Another 1.1 s later the main menu
		// shows.
		Game.Find("Btn_Settings").GetComponent<GUIClickEventReceiver>().OnClick();
		var back = Game.Find("Btn_BackFromSettings").GetComponent<GUIClickEventReceiver>();
		back.OnClick();
		game.Run("wait 0.5");
		back.OnClick();
		Assert.True(Gui.settingsPanel.activeSelf);
		game.Run("wait 0.6");
		back.OnClick();
		game.Run("wait 1.1");
		Assert.False(Gui.settingsPanel.activeSelf);
		Assert.True(Gui.mainMenuPanel.activeSelf);
	}

	[Theory]
	[InlineData("endGamePanel", "endGamePanel")]
	[InlineData("missionsPanel", "missionsPanel")]
	[InlineData("upgradesPanel", "upgradesPanel")]
	[InlineData("mainMenuPanel", "mainMenuPanel")]
	[InlineData("pausePanel", "pausePanel")]
	[InlineData("pausePanel", "endGamePanel")]
	public void LeavingTheStoreReturnsToThePanelItCameFrom(string from, string to)
	{
		var game = new Game();
		// Panels are fetched by field name through reflection, so each row can name its own.
		GameObject Panel(string name) => (GameObject) typeof(GUIManager).GetField(name).GetValue(Gui);
		game.Run("click Store");
		// CallBack_Object records where the store was opened from, and leaving the store is
		// expected to return there.
		Gui.CallBack_Object = Panel(from);
		// From the pause panel the run pauses again if the revives now cover the need, else it ends.
		GameManager.instance.ReviveNeedCount = Data.GetReviveCount() + (to == "pausePanel" ? 0 : 1);
		game.Run("click BackFromStore");
		Assert.True(Panel(to).activeSelf);
		Assert.False(Gui.storePanel.activeSelf);
	}

	[Fact]
	public void LeaderboardKeepsTheArabicFontsWhenClosedInArabic()
	{
		new Game();
		var game = GameManager.instance;
		// With Arabic set, opening and closing the leaderboard is expected to leave
		// referenceFont_GearedSlab and referenceFont_KirvyLight on the Arabic font.
		Data.setLanguage(1);
		Gui.leaderboardPanel.SetActive(true);
		Gui.leaderboardPanel.SetActive(false);
		Assert.Same(game.arabicFont, game.referenceFont_GearedSlab.replacement);
		Assert.Same(game.arabicFont, game.referenceFont_KirvyLight.replacement);
	}
}

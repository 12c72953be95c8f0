// The menus: every screen and popup GUIManager shows, with their labels and buttons, wired as the
// inspector would. Screens and popups start hidden; the start-up animation shows the main menu.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		/// <summary>
		/// Stores each screen and popup in a gui field as it is made. WireData, WireMenus, WireRun
		/// and WireSocial later hang more objects on several of them, so this method must run
		/// before those.
		/// </summary>
		static void BuildMenus()
		{
			Add<FPSDisplayScript>("FPSDisplay");

			// A null title gives the main menu no Title label. Its fifteen buttons are added in
			// the order listed.
			var menu = gui.mainMenuPanel = MenuScreen("MainMenu", null);
			MenuButtons(menu, ClickType.PlaceholderTutorial, ClickType.Store, ClickType.Missions, ClickType.Upgrades, ClickType.Settings,
				ClickType.MainMemuLeft, ClickType.DailyChallengeClick, ClickType.TapjoyOffersFromMainMenu, ClickType.ToggleTutorial, ClickType.QuitMenuPopUp,
				ClickType.Leaderboards, ClickType.WeeklyChallengeFacebookPopup, ClickType.WeeklyChallenge, ClickType.facebook, ClickType.badgeShare);
			// The left panel slides in over the main menu: a missions tab and a social tab.
			var left = gui.mainMenuLeftPanel = Panel("MainMenuLeft", menu.transform);
			// The social tab is created hidden, so the missions tab is the one showing at first.
			var tabs = left.AddComponent<SocailTabEventListener>();
			tabs.MissionTab = Obj("MissionTab", left.transform);
			tabs.SocialTab = Obj("SocialTab", left.transform, false);
			// MenuEvent makes a press on each tab button call the listener's method by name. The
			// UIButton and UISprite then go on that same object.
			tabs.MissionButton = MenuEvent(Obj("MissionTabButton", left.transform), tabs, "SetMissionTabSelected").AddComponent<UIButton>();
			tabs.SocialButton = MenuEvent(Obj("SocialTabButton", left.transform), tabs, "SetSocialTabSelected").AddComponent<UIButton>();
			tabs.MissionButton.gameObject.AddComponent<UISprite>();
			tabs.SocialButton.gameObject.AddComponent<UISprite>();
			MenuButtons(tabs.MissionTab, ClickType.Stats, ClickType.Achievements, ClickType.FBAchv);
			MenuButtons(tabs.SocialTab, ClickType.Feedback);
			MenuBack(ClickType.BackFromMainMenuLeft, left);

			// The in-game panel is built with Panel, not MenuScreen, so it gets no analytics
			// component and no title.
			var inGame = gui.inGamePanel = Panel("InGame", ui);
			gui.pauseButton = Button(ClickType.Pause, inGame.transform).gameObject;
			// The head-start and mega head-start groups start hidden, and each holds its own
			// activate button.
			gui.inGameRightPanel_HeadStart = Obj("HeadStart", inGame.transform, false);
			Button(ClickType.ActivateHeadStart, gui.inGameRightPanel_HeadStart.transform);
			gui.inGameRightPanel_MegaHeadStart = Obj("MegaHeadStart", inGame.transform, false);
			Button(ClickType.ActivateMegaHeadStart, gui.inGameRightPanel_MegaHeadStart.transform);
			gui.powerUpIndicator = Obj("PowerUpIndicator", inGame.transform, false);
			gui.powerUpName = Label("PowerUpName", gui.powerUpIndicator.transform);
			// The lap button sits on the LapPercentage object itself. Its LapComplete notification
			// starts hidden and has its own text and button.
			var lap = Add<LapPercentage>("LapPercentage", inGame.transform);
			Button(ClickType.LapNotification, lap.transform);
			lap.notification = Obj("LapComplete", lap.transform, false);
			Label("LapCompleteText", lap.notification.transform, "Lap complete");
			Button(ClickType.LapCompleteComplete, lap.notification.transform);

			var pause = gui.pausePanel = MenuScreen("Pause", "Paused");
			pause.AddComponent<Animation>();
			MenuButtons(pause, ClickType.Resume, ClickType.MainMenuPopUp, ClickType.Settings);

			var endGame = gui.endGamePanel = MenuScreen("EndGame", "Game Over");
			gui.endGameScore = Label("EndGameScore", endGame.transform);
			// Both roll-up animations are added disabled, so they do not run just because the end
			// screen exists.
			gui.endGameScore.gameObject.AddComponent<ScoreAnimation>().enabled = false;
			gui.endGameCoins = Label("EndGameCoins", endGame.transform);
			gui.endGameCoins.gameObject.AddComponent<CoinsRollingAnimation>().enabled = false;
			MenuButtons(endGame, ClickType.Restart, ClickType.StoreFromEndGameScreen, ClickType.MainMenu);

			// The assignment inside the call stores the panel in gui and gives it its one button
			// in the same statement.
			MenuButtons(gui.missionCompletePanel = MenuScreen("MissionComplete", "Mission Complete"), ClickType.MissionCompletionNextButton);
			var missions = gui.missionsPanel = MenuScreen("Missions", "Missions");
			gui.missionSceenScore = Label("Coins", missions.transform);
			// This RealMoneyPurchase button is a second one; the upgrades panel gets its own.
			MenuButtons(missions, ClickType.RealMoneyPurchase);
			MenuBack(ClickType.BackFromMissions, missions);

			var levelUp = gui.levelUpPanel = MenuScreen("LevelUp", "Level Up");
			gui.levelUpBonusCoins = Label("BonusCoins", levelUp.transform);
			MenuButtons(levelUp, ClickType.LevelUpCollect);
			var levelNext = gui.levelNextPanel = MenuScreen("LevelNext", "Next Level");
			gui.nextLevel = Label("Level", levelNext.transform);
			MenuButtons(levelNext, ClickType.LevelNextNext);
			MenuButtons(gui.badgeUnlockPanel = MenuScreen("BadgeUnlock", "Badge Unlocked"), ClickType.BadgeUnlockNext);

			// Settings: each toggle's On Value Change calls the receiver.
			var settings = gui.settingsPanel = MenuScreen("Settings", null);
			// SettingsEventReceiver is the target of every toggle below, and it also holds the
			// title, Arabic and credits labels.
			var receiver = settings.AddComponent<SettingsEventReceiver>();
			receiver.Settings_Label = MenuText("Title", settings.transform, "Settings", "الإعدادات");
			// The title is moved to the top row beside the spot where MenuBack puts the back
			// button. MenuBack below hands both of them to arabicBackBtn together.
			receiver.Settings_Label.transform.localPosition = new Vector3(-300, 280, 0);
			// The last argument is the toggle group. Music, effects and tutorial stay in group 0,
			// while the three language toggles share group 1.
			receiver.musicToggleButton = MenuToggle("MusicToggle", settings, receiver, "SetMusicSelection", 0);
			receiver.sfxToggleButton = MenuToggle("SFXToggle", settings, receiver, "SetSFXSelection", 0);
			receiver.tutorialToggleButton = MenuToggle("TutorialToggle", settings, receiver, "SetTutorialSelection", 0);
			receiver.englishLanguage = MenuToggle("EnglishToggle", settings, receiver, "SetEnglishLanguage", 1);
			receiver.arabicLanguage = MenuToggle("ArabicToggle", settings, receiver, "SetArabicLanguage", 1);
			receiver.kurdishLanguage = MenuToggle("KurdishToggle", settings, receiver, "SetKurdishLanguage", 1);
			// This label's English text is empty, so it starts blank and carries only its Arabic
			// text in FixGUITextCS.
			receiver.ArabicLabel = MenuText("ArabicLabel", settings.transform, "", "العربية");
			// The credits label is placed under the Credits button, so the button's text is the
			// one that FixGUITextCS holds.
			receiver.Credits_Label = MenuText("CreditsLabel", Button(ClickType.Credits, settings.transform).transform, "Credits", "فريق العمل");
			MenuBack(ClickType.BackFromSettings, settings, receiver.Settings_Label.gameObject);

			var credits = gui.creditsPanel = MenuScreen("Credits", "Credits");
			var scroll = Add<UIScrollView>("CreditsScroll", credits.transform);
			var text = Label("CreditsText", scroll.transform, "Design, code and art: the game's studio");
			// AutoScroll on the credits text is given the scroll view it moves.
			text.gameObject.AddComponent<AutoScroll>().dragPanel = scroll;
			MenuButtons(credits, ClickType.CALRINORIncreditsClicked, ClickType.WelverelInCreditsClicked);
			MenuBack(ClickType.BackFromCredits, credits);

			var achievements = gui.achievementsPanel = MenuScreen("Achievements", "Achievements");
			// Ten labels, Achievement1 to Achievement10, are stored in gui.achievementLabels[0] to
			// [9].
			gui.achievementLabels = new UILabel[10];
			for (int i = 0; i < 10; i++) gui.achievementLabels[i] = Label("Achievement" + (i + 1), achievements.transform);
			MenuBack(ClickType.BackFromAchievements, achievements);

			// The profile is awake from the start (the sign-in puts the player's name on it);
			// the main menu's first showing hides it.
			var profile = Panel("Profile", ui, true);
			// ProfileManager is given the UIPanel that Panel put on the same object.
			var profileManager = profile.AddComponent<ProfileManager>();
			profileManager.profilePanel = profile.GetComponent<UIPanel>();
			profileManager.profileName = Label("ProfileName", profile.transform, "Player");
			profileManager.profileName.gameObject.AddComponent<Fix3dTextCS>();
			profileManager.currentLevel = Label("CurrentLevel", profile.transform);
			profileManager.currentStarGrid = Add<UIGrid>("StarGrid", profile.transform);
			// Two rows of five give ten star sprites under the star grid.
			for (int row = 0; row < 2; row++)
			{
				var stars = Add<UIGrid>("Row" + row, profileManager.currentStarGrid.transform);
				for (int i = 0; i < 5; i++) Add<UISprite>("Star" + i, stars.transform);
			}
			profileManager.BronzeBadge = Add<UISprite>("BronzeBadge", profile.transform);
			profileManager.SliverBadge = Add<UISprite>("SilverBadge", profile.transform);
			profileManager.GoldBadge = Add<UISprite>("GoldBadge", profile.transform);
			profileManager.PlatinumBadge = Add<UISprite>("PlatinumBadge", profile.transform);
			// There are eleven statistics. Each has a description label StatN and a value label
			// StatValueN, for N from 1 to 11, both directly under the profile.
			profileManager.statistics = new ProfileManager.Statistics[11];
			for (int i = 0; i < 11; i++)
				profileManager.statistics[i] = new ProfileManager.Statistics { statDescription = Label("Stat" + (i + 1), profile.transform), value = Label("StatValue" + (i + 1), profile.transform) };
			MenuBack(ClickType.BackFromProfile, profile);

			// Popups, over the screens.
			gui.MainMenuPopUp = MenuPopUp("MainMenuPopUp", "Quit the run and go to the main menu?", ClickType.MainMenuRestart, ClickType.MainmenupopupNo);
			// The quit popup's buttons are found by name after MenuPopUp made them. Button names
			// each object Btn_ plus its click type, so renaming either one breaks these lookups.
			var quit = gui.quitPopUp = MenuPopUp("QuitPopUp", "Do you want to quit?", ClickType.QuitGame, ClickType.MainmenupopupNo);
			// popUpAction is told which popup it belongs to and which click it answers. Its Yes
			// and No methods are wired to the same two button objects, so each of those buttons
			// carries both its click receiver and an InspectorEvent.
			var quitAction = quit.AddComponent<popUpAction>();
			quitAction.popup_GO = quit;
			quitAction._clikListener = ClickType.QuitGame;
			quitAction.Yes_Btn_Go = MenuEvent(quit.transform.Find("Btn_QuitGame").gameObject, quitAction, "Yes_btn");
			quitAction.No_Go = MenuEvent(quit.transform.Find("Btn_MainmenupopupNo").gameObject, quitAction, "No_btn");
			gui.revivePopUp = MenuPopUp("RevivePopUp", "Not enough revives. Buy more?", ClickType.ReviveYes, ClickType.ReviveNo);
			gui.RateusPanel = MenuPopUp("RateUsPopUp", "Enjoying the game? Rate us!", ClickType.RateUs, ClickType.NeverRate);
			gui.customizationPopUp = MenuPopUp("CustomizationPopUp", "Buy this outfit before you leave?", ClickType.BuyNow, ClickType.RemoveAndExit, ClickType.CustomizationPopupRemove);
			gui.dailyChallengePopUp = MenuPopUp("DailyChallengePopUp", "Daily challenge: pick up the letters of today's word", ClickType.DisablePopup);
			gui.dailyChallengeWord = Label("Word", gui.dailyChallengePopUp.transform);
			gui.dailyChallengeLetters = Label("Letters", gui.dailyChallengePopUp.transform);
			gui.feedbackTextPopUp = MenuPopUp("FeedbackPopUp", "Tell us what you think", ClickType.Feedback_Text_ok, ClickType.Feedback_No);
			// A null text gives this popup no Text label. Its message goes in ConfirmationText
			// instead, through Fix3dTextCS.
			gui.feedbackConfPopUp = MenuPopUp("FeedbackConfirmationPopUp", null, ClickType.FeedbackConf_No);
			gui.Feedback_Conf_Text = Label("ConfirmationText", gui.feedbackConfPopUp.transform);
			gui.Feedback_Conf_Text.gameObject.AddComponent<Fix3dTextCS>();
			gui.noNetworkPopUp = MenuPopUp("NoNetworkPopUp", "No internet connection", ClickType.CheckInternetAgain);
			// The mission notification and the countdown use plain Panel, so they get neither a
			// text label nor buttons.
			gui.missionNotification = Panel("MissionNotification", ui);
			gui.missionNotificationText = Label("NotificationText", gui.missionNotification.transform);
			gui.missionNotificationText.gameObject.AddComponent<Fix3dTextCS>();
			// With no click types passed, the Loading popup has no buttons.
			gui.loadingPanel = MenuPopUp("Loading", "Loading...");
			gui.countdownPanel = Panel("Countdown", ui);
			gui.revivePanel = MenuPopUp("Revive", "Revive?", ClickType.Revive);
		}

		/// <summary>
		/// Reads gui.buyMoreCoinsPopup from BuildStore and game.FeedbackMesssage from BuildRun, so
		/// it must run after both.
		/// </summary>
		static void WireMenus()
		{
			// Back on the main menu, the buy-more-coins popup is gone.
			gui.mainMenuPanel.AddComponent<HideBuyNaansScreen>().hideBuyNaansScreen = gui.buyMoreCoinsPopup;
			// The player's feedback is typed in the feedback popup.
			game.FeedbackMesssage.transform.parent = gui.feedbackTextPopUp.transform;
		}

		/// <summary>A screen: a hidden panel, logged to analytics when shown, with its title.</summary>
		static GameObject MenuScreen(string name, string title)
		{
			// Panel parents the screen under ui. GoogleAnalyticCall is added to every screen made
			// here.
			var screen = Panel(name, ui);
			screen.AddComponent<GoogleAnalyticCall>();
			if (title != null) Label("Title", screen.transform, title);
			return screen;
		}

		static GameObject MenuPopUp(string name, string text, params ClickType[] buttons)
		{
			var popUp = Panel(name, ui);
			if (text != null) Label("Text", popUp.transform, text);
			// The buttons are added to the popup in the order passed.
			MenuButtons(popUp, buttons);
			return popUp;
		}

		static void MenuButtons(GameObject parent, params ClickType[] types)
		{
			foreach (var type in types) Button(type, parent.transform);
		}

		/// <summary>The screen's Back button (top left), mirrored with the given objects for Arabic.</summary>
		static void MenuBack(ClickType type, GameObject screen, params GameObject[] mirrored)
		{
			// Every screen's back button is moved to the same spot, (-420, 280).
			var back = Button(type, screen.transform).gameObject;
			back.transform.localPosition = new Vector3(-420, 280, 0);
			// The back button comes first in arabicBackBtn's list, followed by the extra objects.
			// For Settings that makes two objects, the back button and the title; for the other
			// screens it is only the back button.
			var objects = new GameObject[mirrored.Length + 1];
			objects[0] = back;
			mirrored.CopyTo(objects, 1);
			screen.AddComponent<arabicBackBtn>().Game_Objects = objects;
		}

		/// <summary>A label with its English and Arabic texts (FixGUITextCS).</summary>
		static UILabel MenuText(string name, Transform parent, string english, string arabic)
		{
			// The label starts out showing the English text, and FixGUITextCS keeps both texts.
			var label = Label(name, parent, english);
			var texts = label.gameObject.AddComponent<FixGUITextCS>();
			texts.English_Text = english;
			texts.Arabic_text = arabic;
			return label;
		}

		static UIToggle MenuToggle(string name, GameObject parent, MonoBehaviour target, string method, int group)
		{
			var go = Obj(name, parent.transform);
			go.AddComponent<UISprite>();
			var toggle = go.AddComponent<UIToggle>();
			toggle.group = group;
			// The change handler calls the method by name through Engine.Call, so the string must
			// match a method on target.
			toggle.onChange = () => Engine.Call(target, method);
			return toggle;
		}

		static GameObject MenuEvent(GameObject go, MonoBehaviour target, string method)
		{
			// When the host presses this object, it sends OnClick, which InspectorEvent.OnClick
			// answers.
			var handler = go.AddComponent<InspectorEvent>();
			handler.target = target;
			handler.method = method;
			return go;
		}
	}

	/// <summary>The UI plug-in's On Click event as the inspector wires it: a press calls the target's method.</summary>
	public class InspectorEvent : MonoBehaviour
	{
		/// <summary>
		/// These hold the object and the method name a press calls. MenuEvent sets them.
		/// </summary>
		public MonoBehaviour target;
		public string method;

		/// <summary>
		/// GameHost.Press sends OnClick to the pressed object, and the call lands here when an
		/// InspectorEvent is on it.
		/// </summary>
		void OnClick()
		{
			Engine.Call(target, method);
		}
	}
}

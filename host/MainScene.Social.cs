// The social part: SocialManager and WWWRequest (the server requests), the leaderboard and weekly
// challenge screens with their tabs, lists and row prefabs, the sign-in, error and share popups,
// and the friend to beat in the run.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		/// <summary>
		/// The leaderboard and weekly challenge panels are built the same way. Each has a tab
		/// listener on the panel, two tabs, a scroll view holding two list objects, and a row
		/// prefab for each list.
		/// </summary>
		static void BuildSocial()
		{
			// The default profile picture is a named 1x1 texture.
			Add<SocialManager>("SocialManager").defaultProfilePic = new Texture2D(1, 1) { name = "DefaultProfilePic" };
			Add<wwwRequest.WWWRequest>("WWWRequest");
			Add<FacebookEventListener>("FacebookEventListener");

			gui.leaderboardPanel = Panel("LeaderboardPanel", ui);
			Label("Title", gui.leaderboardPanel.transform, "Leaderboards");
			var leaderboard = gui.leaderboardPanel.AddComponent<LeaderboardTabEventListener>();
			leaderboard.FriendTab = Tab("FriendTab", leaderboard, "SetFriendsTab");
			leaderboard.GlobalTab = Tab("GlobalTab", leaderboard, "SetGlobalTab");
			leaderboard.ScrollView = Add<UIScrollView>("ScrollView", gui.leaderboardPanel.transform);
			var friends = Add<LeaderboardFriendsList>("FriendsList", leaderboard.ScrollView.transform);
			// Of the four row prefabs, only the winners' row is built with week true and so gets
			// the extra Week label.
			friends.Achievement = Row("FriendRow", false);
			leaderboard.FriendList = friends.gameObject;
			var global = Add<LeaderboardGlobalList>("GlobalList", leaderboard.ScrollView.transform);
			global.Achievement = Row("GlobalRow", false);
			leaderboard.GlobalList = global.gameObject;
			Button(ClickType.BackFromLeaderboard, gui.leaderboardPanel.transform);

			gui.weeklyChallengePanel = Panel("WeeklyChallengePanel", ui);
			Label("Title", gui.weeklyChallengePanel.transform, "Weekly Challenge");
			var weekly = gui.weeklyChallengePanel.AddComponent<WeeklyChallengeTabEventListener>();
			weekly.PlayersTab = Tab("PlayersTab", weekly, "SetPlayersTab");
			weekly.WinnersTab = Tab("WinnersTab", weekly, "SetWinnersTab");
			weekly.ScrollView = Add<UIScrollView>("ScrollView", gui.weeklyChallengePanel.transform);
			var players = Add<WeeklyChallengePlayersList>("PlayersList", weekly.ScrollView.transform);
			players.Achievement = Row("PlayerRow", false);
			weekly.PlayersList = players.gameObject;
			var winners = Add<WeeklyChallengeWinnersList>("WinnersList", weekly.ScrollView.transform);
			winners.Achievement = Row("WinnerRow", true);
			weekly.WinnersList = winners.gameObject;
			Button(ClickType.BackFromWeeklyChallenge, gui.weeklyChallengePanel.transform);

			// Each popup's buttons come from MenuPopUp in the order passed, and several of them
			// close through DisablePopup.
			gui.facebookPopUp = MenuPopUp("FacebookPopUp", "Log in with Facebook to compare your scores with your friends.", ClickType.ShowLeaderboard, ClickType.DisablePopup);
			gui.errorPopUp = MenuPopUp("ErrorPopUp", "Could not connect. Please check your internet connection.", ClickType.DisablePopup);
			gui.shareErrorPopUp = MenuPopUp("ShareErrorPopUp", "Sharing needs an internet connection.", ClickType.DisablePopup);
			gui.badgeShareErrorPopUp = MenuPopUp("BadgeShareErrorPopUp", "Sharing your badge needs an internet connection.", ClickType.DisablePopup);
			var achievements = gui.facebookAchievementsPopUp = MenuPopUp("FacebookAchievementsPopUp", "Post your achievements on Facebook?", ClickType.AchievementsFBYes, ClickType.DisablePopup);
			// Yes also closes the popup, over the achievements screen it opens.
			var yes = achievements.AddComponent<popUpAction>();
			yes.popup_GO = achievements;
			yes._clikListener = ClickType.AchievementsFBYes;
			yes.Yes_Btn_Go = MenuEvent(achievements.transform.FindChild("Btn_AchievementsFBYes").gameObject, yes, "Yes_btn");
		}

		/// <summary>
		/// Needs gui.inGamePanel from BuildMenus. The friend group starts hidden, with empty name
		/// and score labels.
		/// </summary>
		static void WireSocial()
		{
			// The friend to beat, shown in the run.
			gui.nextFriend = Obj("NextFriend", gui.inGamePanel.transform, false);
			gui.nextFriendName = Label("NextFriendName", gui.nextFriend.transform);
			gui.nextFriendScore = Label("NextFriendScore", gui.nextFriend.transform);
		}

		/// <summary>A tab button whose On Click calls the listener's method.</summary>
		static UIButton Tab(string name, MonoBehaviour listener, string method)
		{
			// MenuEvent returns the object it was given, so the sprite and the UIButton go on the
			// tab itself. The UIButton is what the listener keeps.
			var tab = MenuEvent(Obj(name, listener.transform), listener, method);
			tab.AddComponent<UISprite>();
			return tab.AddComponent<UIButton>();
		}

		/// <summary>A list row prefab with the children the list scripts fill.</summary>
		static GameObject Row(string name, bool week)
		{
			// Each call builds its own prefab through Engine.Asset. The children are labels plus a
			// UITexture, and the Serial Number name keeps its space.
			return Engine.Asset(() =>
			{
				var row = Obj(name);
				Label("Serial Number", row.transform);
				Label("FriendName", row.transform);
				Label("Score", row.transform);
				Add<UITexture>("Texture", row.transform);
				if (week) Label("Week", row.transform);
				return row;
			});
		}
	}
}

// Social: sign-in, leaderboards, points, weekly challenge, daily word and shares, through the game's
// scripts against the server stand-in started here on a free port.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class SocialTests : IDisposable
{
	readonly GameServer server;
	readonly string before = WWW.server;

	public SocialTests()
	{
		// Binding port 0 lets the OS choose a free port. The listener is stopped at once so that
		// GameServer can bind that same port.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		var port = ((IPEndPoint) free.LocalEndpoint).Port;
		free.Stop();
		server = new GameServer(port);
		// A fixed day makes the two week keys written in Hold count as this week and last week.
		server.today = () => new DateTime(2026, 12, 16);
		WWW.server = server.url;
		// The sign-in session is static state, so each test starts signed out.
		FacebookCombo.logout();
	}

	public void Dispose()
	{
		server.Stop();
		WWW.server = before;
		FacebookCombo.logout();
	}

	GameServer.Player Hold(string name, long points, long thisWeek = 0, long lastWeek = 0)
	{
		// Ids start at 100 and follow the player count, so each is unique within a test. The user
		// id is "u" plus the name.
		var player = new GameServer.Player { id = server.players.Count + 100, userId = "u" + name, name = name, points = points };
		// Weekly points are stored only when positive, so a player given 0 for a week never
		// appears in that week's list.
		if (thisWeek > 0) player.weeks["2026-12-14"] = thisWeek;
		if (lastWeek > 0) player.weeks["2026-12-07"] = lastWeek;
		server.players.Add(player);
		return player;
	}

	/// <summary>Runs the game until the condition holds: the server answers in real time.</summary>
	static void Until(Game game, Func<bool> done)
	{
		// There are 500 rounds of 0.2 s game time plus 10 ms of real sleep, which is at least 5 s
		// of real waiting before giving up.
		for (int i = 0; i < 500 && !done(); i++)
		{
			game.Run("wait 0.2");
			Thread.Sleep(10);
		}
		// The condition is asserted once more, so a timeout fails the test instead of returning
		// quietly.
		Assert.True(done());
	}

	/// <summary>The texts of one label in every row of a list, top to bottom.</summary>
	static string[] Rows(string list, string label = "FriendName")
	{
		var go = Game.Find(list);
		// An empty result before the list exists lets Until keep polling instead of throwing.
		if (go == null) return new string[0];
		return go.GetComponentsInChildren<UILabel>().Where(l => l.name == label).Select(l => l.text).ToArray();
	}

	static bool Shown(GameObject go) { return go.activeInHierarchy; }

	[Fact]
	public void LeaderboardsLogInAndListFriendsAndGlobalPlayersByTheServersPoints()
	{
		Hold("Ann", 900);
		Hold("Bob", 300);
		var game = new Game();
		game.Run("click Leaderboards", "click ShowLeaderboard");
		Assert.True(FacebookCombo.isSessionValid());
		Until(game, () => Rows("FriendsList").Length == 3);
		// The signed-in Test Player has 0 points and comes third after Ann (900) and Bob (300), so
		// rows are sorted by points, highest first.
		Assert.Equal(new[] { "Ann", "Bob", "Test Player" }, Rows("FriendsList"));
		Assert.Equal(new[] { "900", "300", "0" }, Rows("FriendsList", "Score"));
		Assert.Equal(new[] { "1", "2", "3" }, Rows("FriendsList", "Serial Number"));
		game.Run("tap GlobalTab");
		Until(game, () => Rows("GlobalList").Length == 3);
		// Opening the global tab hides the friends list under the same scroll view.
		Assert.False(Shown(Game.Find("LeaderboardPanel").transform.FindChild("ScrollView/FriendsList").gameObject));
		Assert.Equal(new[] { "Ann", "Bob", "Test Player" }, Rows("GlobalList"));
		// A tab pressed twice while the list is still loading builds its rows once.
		SocialManager.instance.isLeaderboardsParsingDone = false;
		game.Run("tap FriendTab", "tap FriendTab");
		SocialManager.instance.isLeaderboardsParsingDone = true;
		Until(game, () => Rows("FriendsList").Length == 3);
		Assert.Empty(Engine.errors);
		game.Run("click BackFromLeaderboard");
		Assert.False(Shown(GUIManager.instance.leaderboardPanel));
		// Signed in, but the server is gone: the error popup, not a list loading forever.
		server.Stop();
		game.Run("click Leaderboards", "click ShowLeaderboard");
		// The failure is noticed only after the request fails in real time, so this has to poll.
		Until(game, () => Shown(GUIManager.instance.errorPopUp));
		Assert.False(Shown(GUIManager.instance.leaderboardPanel));
		Assert.False(Shown(GUIManager.instance.loadingPanel));
	}

	[Fact]
	public void RepliesWithMoreThanTwentyRowsFillTwentyRows()
	{
		// Total and weekly points both fall as i rises, so P0 leads both the friends list and the
		// weekly list.
		for (int i = 0; i < 25; i++) Hold("P" + i, 1000 - i, 500 - i);
		var game = new Game();
		game.Run("click Leaderboards", "click ShowLeaderboard");
		Until(game, () => Rows("FriendsList").Length > 0);
		// 25 seeded players plus the signed-in user are sent, but only 20 rows are built and
		// counted.
		Assert.Equal(20, Rows("FriendsList").Length);
		Assert.Equal(20, FacebookUserData.Global_Friends);
		game.Run("click BackFromLeaderboard", "click WeeklyChallengeFacebookPopup");
		Until(game, () => Rows("PlayersList").Length > 0);
		Assert.Equal(20, Rows("PlayersList").Length);
		Assert.Equal("P0", Rows("PlayersList")[0]);
	}

	[Fact]
	public void ANewHighScoreAtGameOverIsPostedAndShowsInTheList()
	{
		// Ann's score is far above anything a short run reaches, so she stays the friend to beat.
		Hold("Ann", 100000);
		var game = new Game();
		game.Run("click Leaderboards", "click ShowLeaderboard");
		// GetNextFriend() returning 0 means the game has picked Ann as the next friend above the
		// player.
		Until(game, () => Rows("FriendsList").Length == 2 && GUIManager.instance.GetNextFriend() == 0);
		game.Run("click BackFromLeaderboard", "click PlaceholderTutorial", "wait 6");
		Assert.True(Shown(GUIManager.instance.nextFriend));
		Assert.Equal("Ann", GUIManager.instance.nextFriendName.text);
		game.Run("wait 5", "hit car");
		Until(game, () => Shown(GUIManager.instance.endGamePanel));
		var best = DataManager.instance.getHighScore();
		Assert.True(best > 0);
		// Last() is the signed-in player, added at sign-in after Ann was seeded. The new best
		// score has to reach the server.
		Until(game, () => server.players.Last().points == best);
		game.Run("click MainMenu", "click Leaderboards", "click ShowLeaderboard");
		Until(game, () => Rows("FriendsList").Length == 2);
		// Row 1 is the player's own row, below Ann's.
		Assert.Equal(best.ToString(), Rows("FriendsList", "Score")[1]);
	}

	[Fact]
	public void WeeklyChallengeListsThisWeeksPlayersAndLastWeeksWinners()
	{
		// Only Ann scored this week (700). Last week Bob's 650 beats Ann's 400, so Bob leads the
		// winners.
		Hold("Ann", 900, 700, 400);
		Hold("Bob", 800, 0, 650);
		var game = new Game();
		game.Run("click WeeklyChallengeFacebookPopup");
		Assert.True(Shown(GUIManager.instance.facebookPopUp));
		game.Run("click ShowLeaderboard");
		Until(game, () => Rows("PlayersList").Length == 1);
		Assert.Equal("700", Rows("PlayersList", "Score")[0]);
		// The weekly challenge list opens without the leaderboard panel.
		Assert.False(Shown(GUIManager.instance.leaderboardPanel));
		game.Run("tap WinnersTab");
		Until(game, () => Rows("WinnersList").Length == 2);
		Assert.Equal(new[] { "Bob", "Ann" }, Rows("WinnersList"));
		// The Week label shows last week's range, first day to last day.
		Assert.Equal("2026-12-07 - 2026-12-13", Rows("WinnersList", "Week")[0]);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void TheDailyWordIsFetchedOnceADayAndItsLettersLoaded(int language)
	{
		// The game compares its stored date with today's, so the server uses the real clock here.
		server.today = () => DateTime.Today;
		// A fresh prefs file ensures that no daily word stored by an earlier run stops the fetch.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		PlayerPrefs.SetInt("Language", language);
		var game = new Game(true);
		var today = DateTime.Now.ToString("yyyy-MM-dd");
		Until(game, () => DataManager.instance.GetActiveDailyChallengeDate() == today);
		var word = language == 0 ? DataManager.instance.GetActiveDailyChallengeWord_En() : DataManager.instance.GetActiveDailyChallengeWord_Ar();
		Assert.NotEmpty(word);
		// Loading is done when there is one letter object for each character of the word and none
		// is null.
		Func<bool> loaded = () => GameManager.instance.DailyChallengeWordGO?.Length == word.Length && GameManager.instance.DailyChallengeWordGO.All(l => l != null);
		Until(game, loaded);
		// English letters are clones named Letter_ plus the character. For Arabic, the number of
		// stored arabicCharacterArray_ keys among the first ten must equal the word length.
		if (language == 0) Assert.Equal(word.Select(c => "Letter_" + c + "(Clone)"), GameManager.instance.DailyChallengeWordGO.Select(l => l.name));
		else Assert.Equal(word.Length, Enumerable.Range(0, 10).Count(i => PlayerPrefs.HasKey("arabicCharacterArray_" + i)));
		// The next start of the same day asks nothing: a reply would carry the server's next day.
		server.today = () => DateTime.Today.AddDays(1);
		game = new Game(true);
		Until(game, loaded);
		// The date is still today's, which shows that the restart loaded the word from prefs.
		Assert.Equal(today, DataManager.instance.GetActiveDailyChallengeDate());
	}

	[Theory]
	[InlineData(0, "ArabicToggle")]
	[InlineData(1, "EnglishToggle")]
	public void AfterALanguageSwitchTheNextStartHasThatLanguagesWord(int language, string toggle)
	{
		server.today = () => DateTime.Today;
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		PlayerPrefs.SetInt("Language", language);
		var game = new Game(true);
		// Index 0 picks the Arabic getter because language 0 switches to Arabic. The word checked
		// is the one for the language switched to.
		var word = new[] { DataManager.instance.GetActiveDailyChallengeWord_Ar, DataManager.instance.GetActiveDailyChallengeWord_En }[language];
		Func<bool> loaded = () => word() != "" && GameManager.instance.DailyChallengeWordGO?.Length == word().Length
			&& GameManager.instance.DailyChallengeWordGO.All(l => l != null);
		// The first word must be fetched before switching, so that the restart has a stored word
		// in the old language.
		Until(game, () => DataManager.instance.GetActiveDailyChallengeDate() != "");
		game.Run("click Settings", "tap " + toggle);
		game = new Game(true);
		Until(game, loaded);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FeedbackIsPostedAndOkThanksOnlyWhenTheServerTookIt()
	{
		var game = new Game();
		game.Run("click MainMemuLeft", "tap SocialTabButton", "click Feedback", "type FeedbackMesssage Great game");
		// The show command prints visible labels as name=text, which is how the confirmation text
		// is found.
		Assert.Contains("ConfirmationText=Thank you for your feedback", game.Run("click Feedback_Text_ok", "show"));
		Assert.Equal(new[] { "Great game" }, server.feedback);
		// With the network off, the second submit must report the failure and add nothing to the
		// server's feedback.
		game.Run("click FeedbackConf_No", "click Feedback", "offline on");
		Assert.Contains("ConfirmationText=Unable to connect to network", game.Run("click Feedback_Text_ok", "show"));
		Assert.Single(server.feedback);
	}

	[Theory]
	[InlineData("facebook", "ShareErrorPopUp")]
	[InlineData("badgeShare", "BadgeShareErrorPopUp")]
	public void ShareOpensTheShareDialogAndOfflineShowsItsErrorPopUp(string button, string popUp)
	{
		var game = new Game();
		// The share dialog only writes to the console, so output is captured here. The finally
		// block restores it even if the click throws.
		var console = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(console);
		try { game.Run("click " + button); }
		finally { Console.SetOut(stdout); }
		Assert.Contains("share dialog", console.ToString());
		Assert.Contains("picture, http://www.runner-game.example/", console.ToString());
		// Offline, each button opens its own error popup through the shared
		// GUIManager.PopupObject.
		game.Run("offline on", "click " + button);
		Assert.True(Shown(GUIManager.PopupObject));
		Assert.Equal(popUp, GUIManager.PopupObject.name);
		game.Run("click DisablePopup");
		Assert.False(Shown(GUIManager.PopupObject));
	}

	[Theory]
	[InlineData("offline on", "click Leaderboards", "click ShowLeaderboard")]
	[InlineData("offline on", "click WeeklyChallengeFacebookPopup", "wait 1")]
	[InlineData("wait 1", "click WeeklyChallenge", "wait 5")]
	public void WithoutTheNetworkOrTheServerTheErrorPopUpShows(string first, string press, string then)
	{
		var game = new Game();
		// The server is stopped in every case. Only the third row keeps the network on, so it
		// covers an unreachable server rather than being offline.
		server.Stop();
		game.Run(first, press, then);
		Until(game, () => Shown(GUIManager.instance.errorPopUp));
		Assert.False(Shown(GUIManager.instance.leaderboardPanel));
		Assert.False(Shown(GUIManager.instance.weeklyChallengePanel));
		Assert.False(Shown(GUIManager.instance.loadingPanel));
	}

	[Fact]
	public void SigningInFromTheAchievementsScreenAsksToPublishThenAnAchievementIsPostedForThePlayer()
	{
		var game = new Game();
		// Answering yes on the achievements screen signs in with publish permission. The flag for
		// that path is cleared once sign-in completes.
		game.Run("click MainMemuLeft", "click FBAchv", "click AchievementsFBYes");
		Assert.Contains("publish_actions", FacebookCombo.getSessionPermissions());
		Assert.False(FacebookEventListener.isLoginFromAchievements);
		// The preset spending and the added coins set up a store purchase that completes an
		// achievement.
		DataManager.instance.SpentCoinOnShopping(23500);
		DataManager.instance.adjustTotalCoins(1500);
		// Earlier posts are cleared so that only the post triggered by the purchase is compared.
		Facebook.instance.posted.Clear();
		game.Run("click BackFromAchievements", "click BackFromMainMenuLeft", "click Store", "store BuyMegaHeadStart");
		Assert.Equal(new[] { "POST " + FacebookCombo.userId + "/achievements" }, Facebook.instance.posted);
	}
}

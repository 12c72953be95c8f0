// The data files and their readers: missions, level-ups, achievements, store items, upgrades, texts.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ArabicSupport;
using UnityEngine;
using Xunit;

public class ReaderTests
{
	static MissionManager Missions { get { return MissionManager.instance; } }

	[Fact]
	public void TheActiveMissionsShowWithNamesAndSkipCosts()
	{
		var game = new Game();
		var shown = game.Run("click Missions", "show");
		// Each active box prints its name, a description and its skip price. The bars are escaped
		// because they are part of the printed format.
		foreach (var (name, cost) in new[] { ("Taxi Jumper", "500"), ("Long Run", "1000"), ("Coin Collector", "1500") })
			Assert.Matches("Title=" + name + " \\| Description=[^|]+ \\| Price=" + cost, shown);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SwitchingLanguageReloadsMissionsAchievementsAndTexts()
	{
		var game = new Game();
		var easy = Missions.activeMissions[0];
		game.Run("click Settings", "tap ArabicToggle", "click BackFromSettings");
		// The switch keeps the same mission objects in their boxes and reloads only their texts,
		// along with the achievement and popup texts. Switching back restores the English ones.
		Assert.Same(easy, Missions.activeMissions[0]);
		Assert.Equal(ArabicFixer.Fix("قفز التاكسي"), Missions.activeMissionUI[0].title.text);
		Assert.Equal("الشارة البرونزية", AchievementManager.instance.achievements[0].GetName());
		Assert.Equal(ArabicFixer.Fix("المستوى"), PopupTexts.instance.LevelNum());
		Assert.Contains(ArabicFixer.Fix("اقفز فوق 5 سيارات أجرة"), game.Run("click Missions", "show"));
		game.Run("click BackFromMissions", "click Settings", "tap EnglishToggle");
		Assert.Equal("Taxi Jumper", Missions.activeMissionUI[0].title.text);
		Assert.Equal("Bronze Badge", AchievementManager.instance.achievements[0].GetName());
		Assert.Equal("Level", PopupTexts.instance.LevelNum());
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void EveryShippedMissionIsOneTheManagerKnows(int language)
	{
		new Game();
		DataManager.instance.setLanguage(language);
		// The mission file for the chosen language is read again. It must give 60 distinct ids, 20
		// for each difficulty.
		MissionXMLReader.ReadMissionXML();
		var missions = Missions.missions;
		Assert.Equal(60, missions.Select(m => m.GetId()).Distinct().Count());
		foreach (var diff in new[] { MissionDifficulty.Easy, MissionDifficulty.Standard, MissionDifficulty.Hard })
			Assert.Equal(20, missions.Count(m => m.GetDifficulty() == diff));
		var errors = new StringWriter();
		var stderr = Console.Error;
		// Console errors written while each mission runs are captured for the "not found" check.
		// The original writer is put back even if an assertion fails.
		Console.SetError(errors);
		try
		{
			foreach (var m in missions)
			{
				// An id ending in a number, optionally followed by _Duplicate, has that number as
				// its goal, so Jump_Taxi_5 has goal 5. Each concatenated description holds exactly
				// one '#'.
				var number = Regex.Match(m.GetId(), "_(\\d+)(_Duplicate)?$");
				if (number.Success) Assert.Equal(int.Parse(number.Groups[1].Value), m.GetMissionGoal());
				Assert.Equal(2, m.GetMissionConcatDescription().Split('#').Length);
				Assert.False(string.IsNullOrEmpty(m.GetName()) || string.IsNullOrEmpty(m.GetMissionNotification()));
				// Each mission fills all three boxes, is activated, has its description updated
				// and gets one Update, so the code of every mission type runs.
				Missions.activeMissions = new[] { m, m, m };
				Missions.ActivateMission(m);
				Missions.UpdateDescription();
				Engine.Call(Missions, "Update");
			}
		}
		finally { Console.SetError(stderr); }
		Assert.DoesNotContain("not found", errors.ToString());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AMissionBoxAvoidsTheTypesOfTheOtherBoxes()
	{
		new Game();
		var active = Missions.activeMissions;
		// The three boxes hold three different mission types.
		Assert.Equal(3, active.Select(m => m.GetMissionType()).Distinct().Count());
		// The standard pool's first mission has the easy box's type, so the standard box skips it.
		var firstStandard = Missions.missions.First(m => m.GetDifficulty() == MissionDifficulty.Standard);
		Assert.Equal(active[0].GetMissionType(), firstStandard.GetMissionType());
		Assert.NotSame(firstStandard, active[1]);

		// Once the easy box's mission completes, its replacement is the first uncompleted easy
		// mission whose type differs from those of the two other boxes.
		active[0].MarkCompleteStatus(true);
		Missions.GetNextMissions();
		var others = new[] { active[1].GetMissionType(), active[2].GetMissionType() };
		var expected = Missions.missions.First(m => m.GetDifficulty() == MissionDifficulty.Easy && !m.IsCompleted() && !others.Contains(m.GetMissionType()));
		Assert.Same(expected, Missions.activeMissions[0]);
	}

	[Theory]
	[InlineData(0, "Bronze_Medal", 25)]
	[InlineData(1, "Platinum_Medal", 100)]
	public void AchievementsLoadTheIdsTheCodeTestsAndCompleteOnce(int language, string id, int goal)
	{
		new Game();
		DataManager.instance.setLanguage(language);
		AchievementXMLReader.ReadXML();
		var all = AchievementManager.instance.achievements;
		Assert.Equal(new[] { "Bronze_Medal", "Silver_Medal", "Gold_Medal", "Platinum_Medal" }, all.Select(a => a.GetId()).Where(i => i.EndsWith("_Medal")));
		Assert.Equal(goal, all.Single(a => a.GetId() == id).GetAchievementGoal());
		// Logging in with publish permission lets a completion post. Completing the same
		// achievement twice posts only once, and logout runs even if a completion throws.
		FacebookCombo.loginWithReadPermissions(new[] { "publish_actions" });
		var posts = Facebook.instance.posted.Count;
		try
		{
			AchievementManager.instance.AchievementComplete(id);
			AchievementManager.instance.AchievementComplete(id);
		}
		finally { FacebookCombo.logout(); }
		Assert.Equal(posts + 1, Facebook.instance.posted.Count);
		// Reading the file again keeps the saved completion, so exactly that one id shows as
		// completed.
		AchievementXMLReader.ReadXML();
		Assert.Equal(new[] { id }, AchievementManager.instance.achievements.Where(a => a.IsCompleted()).Select(a => a.GetId()));
	}

	[Theory]
	[InlineData(0, "500")]
	[InlineData(5, "-1")]
	public void UpgradeCostIsThePriceOfTheNextLevel(int level, string cost)
	{
		new Game();
		// Every upgrade is set to the same level. Level 0 shows a next price of "500", and level 5
		// has none and reads "-1", in both languages' files.
		foreach (var id in new[] { "Magnet", "DoubleCoin", "Shield", "SpeedBoost" }) DataManager.instance.SetUpgradeLevel(id, level);
		foreach (var language in new[] { 0, 1 })
		{
			DataManager.instance.setLanguage(language);
			UpgradeXMLReader.ReadUpgradesXML();
			Assert.All(UpgradeData.instance.upgradeDataItem, item =>
			{
				Assert.Equal(level, item.getUpgradelevel());
				Assert.Equal(cost, item.getCost());
			});
		}
	}

	[Fact]
	public void TheStoreReadsEveryProductPowerUpAndPiece()
	{
		var game = new Game();
		// The revive count, set before the store opens, appears as the current status of the third
		// power-up.
		DataManager.instance.UpdateReviveCount(2);
		game.Run("click Store");
		var store = StoreData.instance;
		// Five coin products, the fourth granting 100000 coins. The power-ups cost 500, 1500 and
		// 1000, in that order. 24 customization pieces are filled, with the third priced above the
		// second.
		Assert.Equal(5, store.iapData.Length);
		Assert.Equal(100000, store.iapData[3].getCoins());
		Assert.Equal("coindoubler", store.iapData[4].getGoogleProductID());
		Assert.Equal(new[] { 500, 1500, 1000 }, store.powerUpData.Select(p => p.getCost()));
		Assert.Equal(2, store.powerUpData[2].getCurrentStatus());
		Assert.Equal(24, store.customizationData.Count(c => c != null));
		Assert.True(store.customizationData[2].getPrice() > store.customizationData[1].getPrice());
	}
}

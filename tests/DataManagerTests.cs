/*
 * Checks DataManager's bookkeeping: banking a run's score, coins and counters at game over,
 * keeping them across a relaunch, resetting mission counters, and pricing power-ups and
 * characters. The first test drives a bare DataManager made by Launch. The others start a whole
 * Game, reach the manager through DataManager.instance, and some drive the menus with typed
 * commands.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DataManagerTests
{
	/// <summary>
	/// A new temp file for each test instance, so no test reads preferences that another test
	/// saved.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	/// <summary>A DataManager on a bare object; setting the prefs file (again) reloads what was saved.</summary>
	DataManager Launch()
	{
		// The engine is reset and the prefs file set before AddComponent, so the new DataManager
		// starts in a cleared engine and reads this test's file.
		Debug.quiet = true;
		Engine.Reset();
		PlayerPrefs.FilePath = prefs;
		return new GameObject("DataManager").AddComponent<DataManager>();
	}

	[Fact]
	public void GameOverBanksTheRunAndSetsTheHighScore()
	{
		// Traced: 100 coins banked beforehand plus the run's 30 give 130 after gameOver. A score
		// of 250.7 becomes a high score of 250, and 812.4 of distance reads back as 812. The 61.5
		// s survived is expected to stay in the total as 61 after ResetTimePlayerSurvived, and one
		// mega naan makes the best per run 1.
		var data = Launch();
		data.adjustTotalCoins(100);
		data.score = 250.7f;
		data.addToCoins(30);
		data.IncrementTotalMegaNaansCollected();
		data.SetTotalDistanceMovedForMission(812.4f);
		data.AddTimePlayerSurvived(61.5f);
		data.ResetTimePlayerSurvived();
		data.gameOver();
		Assert.True(data.isHighScore);
		Assert.Equal(new[] { 130, 30, 250, 812, 61, 1 }, new[] { data.GetTotalCoins(), data.GetTotalCoinsForMission(),
			data.getHighScore(), (int) data.GetTotalDistanceCovered(), data.GetTotalTimePlayerSurvived(), data.GetMaxMegaNaansInOneRunCount() });

		// reset clears the run only: its score, its coins and the mission distance go to 0, while
		// the banked totals stay.
		data.reset();
		Assert.Equal(0, data.getScore(true) + data.getLevelCoins() + (int) data.GetTotalDistMovedForMission());
		// A second run of 100 and 5 coins raises the totals to 135 and 35. Since 100 is under 250,
		// the high score stays and isHighScore is unset, and a run with no mega naan keeps the
		// best of 1.
		data.score = 100;
		data.addToCoins(5);
		data.gameOver();
		Assert.False(data.isHighScore);
		Assert.Equal(new[] { 135, 35, 250, 1 }, new[] { data.GetTotalCoins(), data.GetTotalCoinsForMission(), data.getHighScore(), data.GetMaxMegaNaansInOneRunCount() });
	}

	[Fact]
	public void CoinsScoreAndSettingsOfARunSurviveARestart()
	{
		// The run collects a mega coin (100) and a coin (1), hence the 101 expected after the
		// relaunch.
		var game = new Game();
		game.Run("click Settings", "tap MusicToggle", "click BackFromSettings", "click PlaceholderTutorial", "wait 6", "megacoin", "coin", "hit 4_Humvee", "wait 4");
		int score = DataManager.instance.getScore(false);
		Assert.True(score > 0 && DataManager.instance.isHighScore);
		Engine.Frame();
		// the coin total is saved encrypted, under a hidden key
		Assert.DoesNotContain("\"TotalCoins\"", File.ReadAllText(PlayerPrefs.FilePath));
		// Setting the same path again reloads the prefs from the file, so the values checked next
		// come from disk; keepPrefs keeps the new game on this file.
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		game = new Game(keepPrefs: true);
		var data = DataManager.instance;
		Assert.Equal(new[] { 101, 101, score, 1 }, new[] { data.GetTotalCoins(), data.GetTotalCoinsForMission(), data.getHighScore(), data.getPlayCount() });
		Assert.False(data.getMusicState());
		Assert.Contains("StoreCoins=101", game.Run("click Store", "show"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ResettingTheMissionsZeroesTheirCounters()
	{
		new Game();
		var data = DataManager.instance;
		// Each mission counter gets a nonzero value before ResetMissions, and the single sum below
		// checks them together. The Shield level recorded for missions is expected to stay at 2.
		data.SpentCoinOnShopping(700);
		data.SetTaxiJumpCount(4);
		data.SetCumulativeDistanceMovedForMission(900);
		data.SetTotalCoinsForMission(80);
		data.AddTimePlayerSurvived(30);
		data.SetNumOfMegaCoinsCollected_ForMission(2);
		data.SetPlayCountForMission(3);
		data.SetUpgradeLevel("Shield", 2);
		MissionManager.instance.ResetMissions();
		Assert.Equal(0, data.TaxiJumpCount + data.GetCumulativeDistanceMovedForMission() + data.GetTotalCoinsForMission()
			+ data.GetPlayerTimeSurvived() + data.GetNumOfMegaCoinsCollected_ForMission() + data.getPlayCountForMission() + data.GetTotalSpentCoins());
		Assert.Equal(2, data.shieldUpgradeLevelForMission);
	}

	[Fact]
	public void PowerUpLengthAndCostFollowTheUpgradeLevel()
	{
		new Game();
		var data = DataManager.instance;
		// At upgrade level 0 the lengths are 10, 8 and 5 s. Shield level 2 lengthens invincibility
		// to 12 s and prices its next step at 2000, and upgrading Invincibility raises the
		// "Shield" level. A null id reads as level 0.
		Assert.Equal(new[] { 10f, 8f, 5f }, new[] { data.getPowerUpLength(PowerUpTypes.DoubleCoin), data.getPowerUpLength(PowerUpTypes.Invincibility), data.getPowerUpLength(PowerUpTypes.SpeedIncrease) });
		data.SetUpgradeLevel("Shield", 2);
		Assert.Equal(12f, data.getPowerUpLength(PowerUpTypes.Invincibility));
		Assert.Equal(2000, data.getPowerUpCost(PowerUpTypes.Invincibility));
		data.upgradePowerUp(PowerUpTypes.Invincibility);
		Assert.Equal(3, data.GetUpgradeLevel("Shield"));
		Assert.Equal(0, data.GetUpgradeLevel(null));
	}

	[Fact]
	public void ACharacterCostsItsStorePriceUntilBought()
	{
		var game = new Game();
		game.Run("click Store");
		var data = DataManager.instance;
		// -1 marks a character already owned: character 0 from the start, and character 1 once
		// bought for 25000. Character 2 still costs 50000.
		Assert.Equal(25000, data.getCharacterCost(1));
		data.purchaseCharacter(1);
		Assert.Equal(new[] { -1, -1, 50000 }, new[] { data.getCharacterCost(0), data.getCharacterCost(1), data.getCharacterCost(2) });
	}
}

/*
 * Plays runs through typed commands (coin, megacoin, hit, pass, powerup, letter, waits) on a fresh
 * Game. The tests check the run's state, the saved counters and the screens that follow. Running
 * starts most tests past the start-up animation; others set counters first and start the run
 * themselves. Timing checks use ranges around the expected values.
 */
using System;
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// A head-on hit on a moving taxi, which ends a run unless something protects the player.
	/// </summary>
	const string Taxi = "hit 5_MovingTaxi(Clone)";
	static DataManager Data { get { return DataManager.instance; } }
	static GameManager Manager { get { return GameManager.instance; } }
	static PowerUpManager PowerUps { get { return PowerUpManager.instance; } }

	/// <summary>A new game with its run started from the main menu (the start-up animation takes 5 s).</summary>
	static Game Running(params string[] lines)
	{
		var game = new Game();
		game.Run("click PlaceholderTutorial", "wait 5");
		game.Run(lines);
		return game;
	}


	[Fact]
	public void TheMainMenuButtonStartsTheRun()
	{
		var game = new Game();
		// The run is expected to start between 3 and 4 s after the button.
		game.Run("click PlaceholderTutorial", "wait 3");
		Assert.False(Manager.isGameActive());
		game.Run("wait 1");
		Assert.True(Manager.isGameActive() && Manager.shouldPlayerRun);
		Assert.Contains("[InGame]", game.Run("show"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RunningAddsDistanceScoreAndTimeForTheMissions()
	{
		var game = Running();
		float score = Data.score, distance = Data.GetCumulativeDistanceMovedForMission(), time = Data.GetPlayerTimeSurvived();
		game.Run("wait 2");
		// Score and distance grow by about 10 a second, so 2 s give 19 to 21. The survival time
		// grows by the 2 s themselves.
		Assert.InRange(Data.score - score, 19, 21);
		Assert.InRange(Data.GetCumulativeDistanceMovedForMission() - distance, 19, 21);
		Assert.InRange(Data.GetPlayerTimeSurvived() - time, 1.9f, 2.1f);
	}

	[Fact]
	public void CoinsMegaCoinsAndDoubleCoinsAddToTheRunsCoins()
	{
		Running("coin", "megacoin", "powerup DoubleCoin", "coin");
		// Traced: 1 for the coin, 100 for the mega coin, and 2 for the coin taken under DoubleCoin
		// give 103.
		Assert.Equal(1 + 100 + 2, Data.getLevelCoins());
		Assert.Equal(1, Data.GetNumOfMegaCoinsCollected_ForMission());
		Assert.Equal(1, Data.GetNumOfDoubleCoinPowerUpsCollectedForMission());
	}

	[Fact]
	public void APowerUpEndsAfterItsLengthInSecondsOfRunning()
	{
		var game = Running("powerup Invincibility");
		float length = Data.getPowerUpLength(PowerUpTypes.Invincibility);
		// The power-up's full length passes while paused and does not count, so 3 s after resuming
		// the taxi hit does not end the run. Another length of waiting expires the power-up, and
		// the next taxi hit ends the run.
		game.Run("click Pause", "wait " + length, "click Resume", "wait 3", Taxi);
		Assert.True(PowerUps.isPowerUpActive(PowerUpTypes.Invincibility));
		Assert.True(Manager.isGameActive());
		// the indicator's time, too, runs only while the run does
		Assert.Contains("PowerUpName=Invincibility", game.Run("show"));
		game.Run("wait " + length);
		Assert.Equal(PowerUpTypes.None, PowerUps.getActivePowerUp());
		Assert.DoesNotContain("PowerUpName", game.Run("show"));
		game.Run(Taxi);
		Assert.False(Manager.isGameActive());
	}

	[Fact]
	public void TheSpeedPowerUpRunsFaster()
	{
		var game = Running("powerup SpeedIncrease");
		float score = Data.score;
		game.Run("wait 1");
		// The speed power-up triples the rate from about 10 to about 30 a second, and it returns
		// to about 10 once the mega coin displaces it.
		Assert.InRange(Data.score - score, 29, 31);
		Assert.Equal(1, Data.GetNumOfSpeedPowerUpsCollectedForMission());
		// replaced by another power-up, the speed ends as an expired one does
		game.Run("megacoin");
		score = Data.score;
		game.Run("wait 1");
		Assert.InRange(Data.score - score, 9, 11);
	}

	[Fact]
	public void TheMagnetCountsForItsMissionsAndPullsForItsUpgradedLength()
	{
		var game = new Game();
		Data.SetUpgradeLevel("Magnet", 1);
		game.Run("click PlaceholderTutorial", "wait 5", "powerup CoinMagnet");
		var trigger = PlayerController.instance.transform.FindChild("CoinMagnetTrigger").gameObject;
		Assert.Equal(1, Data.GetNumOfMagnetPowerUpsCollectedForMission());
		Assert.True(Manager.isCoinMagnetActivated && trigger.activeSelf);
		Assert.Contains("PowerUpName=CoinMagnet", game.Run("show"));
		// At magnet level 1 the magnet is still on after 11 s, and both it and its trigger are off
		// by 12.5 s.
		game.Run("wait 11");
		Assert.True(Manager.isCoinMagnetActivated);
		game.Run("wait 1.5");
		Assert.False(Manager.isCoinMagnetActivated || trigger.activeSelf);
		Assert.DoesNotContain("PowerUpName", game.Run("show"));
	}

	[Fact]
	public void ObstaclesClearedCountForTheirMissions()
	{
		// Four passed taxis leave Jump_Taxi_5 open, and the fifth completes it. The car, pipe,
		// signal and manhole passes each count once.
		var game = Running("pass 5_MovingTaxi(Clone)", "pass 5_MovingTaxi(Clone)", "pass 5_MovingTaxi(Clone)", "pass 5_MovingTaxi(Clone)");
		var taxis = MissionManager.instance.activeMissions[0];
		Assert.Equal("Jump_Taxi_5", taxis.GetId());
		Assert.False(taxis.IsCompleted());
		game.Run("pass 5_MovingTaxi(Clone)", "pass 13_PassatCar(Clone)", "pass 7_Pipe(Clone)", "pass 9_Signal(Clone)", "pass 8_ManholeLeft(Clone)");
		Assert.True(taxis.IsCompleted());
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Data.GetJumpCarCount(), Data.GetSlidePipeCount(), Data.GetSignalAvoidedCount(), Data.GetManholeStrafeCount() });
	}

	[Fact]
	public void AMissionFinishedInARunPaysItsStarsOnceTowardTheLevelUp()
	{
		var game = new Game();
		Data.SetRatePanelStatus(true);
		Data.adjustTotalCoins(500);
		// Skipping the first mission for 500 coins pays its star at once. Ten mega coins (100
		// each) then complete "Collect 1000 coins" for 3 more, making 4. Showing the
		// mission-complete screen again adds nothing, and 4 stars reach the level-up with a 250
		// bonus.
		game.Run("click Missions", "click BuyMission1", "click BackFromMissions", "click PlaceholderTutorial", "wait 5");
		Assert.Equal(1, Data.GetStarCount());
		for (int i = 0; i < 10; i++) game.Run("megacoin");
		game.Run(Taxi, "wait 4");
		// the skipped mission's star and the 3 of "Collect 1000 coins", each once
		Assert.True(GUIManager.instance.missionCompletePanel.activeSelf);
		Assert.Equal(4, Data.GetStarCount());
		GUIManager.instance.showGUI(GUIState.MissionComplete);
		Assert.Equal(4, Data.GetStarCount());
		Assert.Contains("BonusCoins=250", game.Run("click MissionCompletionNextButton", "show"));
		game.Run("click LevelUpCollect");
		Assert.Equal(1, Data.GetProgressionLevel());
	}

	[Fact]
	public void AMissionPutInASlotBySkippingCanBeFinishedByPlay()
	{
		var game = new Game();
		Data.adjustTotalCoins(1000);
		// Two skips at 500 each bring Collect_MegaCoin_1 into the first box. One mega coin in the
		// run completes it, and its notification is shown.
		game.Run("click Missions", "click BuyMission1", "click BuyMission1", "click BackFromMissions");
		var megaCoins = MissionManager.instance.activeMissions[0];
		Assert.Equal("Collect_MegaCoin_1", megaCoins.GetId());
		game.Run("click PlaceholderTutorial", "wait 5", "megacoin");
		Assert.True(megaCoins.IsCompleted());
		Assert.StartsWith("Collect 1 mega coins", GUIManager.instance.missionNotificationText.text);
	}

	[Theory]
	[InlineData(ClickType.ActivateHeadStart, PowerUpTypes.HeadStart)]
	[InlineData(ClickType.ActivateMegaHeadStart, PowerUpTypes.MegaHeadStart)]
	public void AHeadStartFromItsButtonEndsAfterItsDistance(ClickType button, PowerUpTypes type)
	{
		var game = new Game();
		Data.UpdateHeadStartCount(1);
		Data.UpdateMegaHeadStartCount(1);
		// While the head start is active, a taxi hit right after the button does not end the run,
		// and its button panel is hidden. The loop waits until the player is within 100 units of
		// the distance's end, still protected; 3 more seconds end the power-up.
		game.Run("click PlaceholderTutorial", "wait 5", "click " + button, Taxi);
		Assert.True(PowerUps.isPowerUpActive(type) && Manager.isGameActive());
		Assert.False(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
		float distance = type == PowerUpTypes.HeadStart ? Data.GetHeadStartPowerupDistance() : Data.GetMegaHeadStartPowerupDistance();
		float end = PlayerController.instance.transform.position.z + distance - 100;
		while (PlayerController.instance.transform.position.z < end) game.Run("wait 1");
		Assert.True(PowerUps.isPowerUpActive(type));
		game.Run("wait 3");
		Assert.Equal(PowerUpTypes.None, PowerUps.getActivePowerUp());
	}

	[Theory]
	[InlineData("5_MovingTaxi(Clone)", true)]
	[InlineData("1_Barricade_A", true)]
	[InlineData("Hydrant", false)]
	public void AHeadOnHitCrashesOnAVehicleOrBarrierElseTheChaserComes(string obstacle, bool crash)
	{
		// Vehicles and barriers crash the run straight to the revive panel. A hydrant only brings
		// the chaser, which leaves after visibleDuration. Hitting it again brings the chaser back
		// without ending the run, and a third hit while the chaser is there ends it.
		var game = Running("hit " + obstacle);
		Assert.Equal(crash, GUIManager.instance.revivePanel.activeSelf);
		Assert.Equal(!crash, Manager.isGameActive());
		if (crash) return;
		Assert.True(ChaseController.instance.isVisible());
		game.Run("wait " + ChaseController.instance.visibleDuration);
		Assert.False(ChaseController.instance.isVisible());
		game.Run("hit " + obstacle);
		Assert.True(Manager.isGameActive());
		game.Run("hit " + obstacle);
		Assert.True(GUIManager.instance.revivePanel.activeSelf);
	}

	[Fact]
	public void ASideOnHitStumblesButASecondSoonAfterCrashes()
	{
		// A side hit stumbles and brings the chaser. After stumbleCutoff a second side hit only
		// stumbles again, but one right after that crashes, asking for one revive.
		var game = Running("hit 5_MovingTaxi(Clone) left");
		Assert.True(Manager.isGameActive());
		Assert.True(ChaseController.instance.isVisible());
		game.Run("wait " + PlayerController.instance.stumbleCutoff, "hit 5_MovingTaxi(Clone) right");
		Assert.True(Manager.isGameActive());
		game.Run("hit 5_MovingTaxi(Clone) right");
		Assert.False(Manager.isGameActive());
		Assert.Equal("X1", Manager.ReviveNeed.text);
	}

	[Fact]
	public void EachReviveOfARunCostsMoreRevives()
	{
		var game = Running();
		// The need per crash goes 1, 2, 4, 8, then 10 rather than 16, so 25 revives cover the five
		// crashes exactly.
		Data.UpdateReviveCount(1 + 2 + 4 + 8 + 10);
		foreach (var need in new[] { 1, 2, 4, 8, 10 })
		{
			game.Run("wait 4", Taxi);
			Assert.Equal("X" + need, Manager.ReviveNeed.text);
			game.Run("click Revive");
			Assert.True(Manager.isGameActive());
		}
		Assert.Equal(0, Data.GetReviveCount());
	}

	[Fact]
	public void WithoutRevivesTheStoreSellsOneAndTheRunGoesOn()
	{
		// Revive with none in stock opens a popup that leads to the store. One revive bought there
		// lets the paused run be resumed and revived.
		var game = Running(Taxi, "click Revive");
		Assert.True(GUIManager.instance.revivePopUp.activeSelf);
		Data.adjustTotalCoins(1000);
		game.Run("click ReviveYes", "click StorePowerUps", "store BuyRevive", "click BackFromStore");
		Assert.Equal(1, Data.GetReviveCount());
		game.Run("click Resume", "click Revive");
		Assert.True(Manager.isGameActive());
		Assert.Equal(0, Data.GetReviveCount());
	}

	[Fact]
	public void NoReviveEndsTheRunOnTheEndScreenAndRestartRunsAgain()
	{
		// The run's coin is banked when it ends. Restart begins a new run with a score of at most
		// 12 and no run coins.
		var game = Running("coin", Taxi, "wait 4");
		Assert.True(GUIManager.instance.endGamePanel.activeSelf || GUIManager.instance.missionCompletePanel.activeSelf);
		Assert.Equal(1, Data.GetTotalCoins());
		game.Run("click MissionCompletionNextButton", "click NeverRate", "click Restart");
		Assert.True(Manager.isGameActive());
		Assert.InRange(Data.score, 0, 12);
		Assert.Equal(0, Data.getLevelCoins());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PauseStopsTheRunAndResumeCountsDownFirst()
	{
		var game = Running("click Pause");
		float score = Data.score;
		game.Run("wait 2", "click Resume");
		// While the countdown shows after Resume the score stays where the pause left it. After 2
		// s the countdown is gone and the score grows again.
		Assert.True(Manager.countdown2.activeSelf);
		Assert.Equal(score, Data.score);
		game.Run("wait 2");
		Assert.False(GUIManager.instance.countdownPanel.activeSelf);
		Assert.True(Data.score > score);
	}

	[Fact]
	public void TheRunCanBeLeftForTheMainMenu()
	{
		var game = Running("click Pause", "click MainMenuPopUp", "click MainMenuRestart");
		Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
		Assert.False(Manager.isGameActive());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheDailyChallengeLettersPickedUpInOrderCompleteTheWord()
	{
		new Game();
		// Today's date and the word "CAB" are saved, then the game is relaunched on the same prefs
		// so that it loads them. The second letter object is the A.
		Data.SetActiveDailyChallengeDate(DateTime.Now.ToString("yyyy-MM-dd"));
		Data.SetActiveDailyChallengeWord_En("CAB");
		var game = new Game(true);
		Assert.Equal("Letter_A(Clone)", Manager.DailyChallengeWordGO[1].name);
		// Letters count only in the word's order: C is taken, B is ignored because it comes before
		// A, then A is taken, making "CA". The final B completes the word.
		game.Run("click PlaceholderTutorial", "wait 5", "letter C", "letter B", "letter A");
		Assert.Equal("CA", Data.GetActiveDailyChallengePickedUpWord());
		game.Run("letter B");
		Assert.True(Data.GetIsDailyChallengeCompleted());
	}
}

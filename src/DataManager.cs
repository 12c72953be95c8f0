using UnityEngine;

public class DataManager : MonoBehaviour {
	public static DataManager instance;
	public float score;
	public int levelCoins;
	public bool isHighScore;
	public int TaxiJumpCount;
	public int magnetUpgradeLevelForMission;
	public int doubleCoinUpgradeLevelForMission;
	public int shieldUpgradeLevelForMission;
	public int speedUpgradeLevelForMission;

	public static string CreateSignature(string json) { return ""; }

	// run
	public void reset() { }
	public void gameOver() { }
	public void addToCoins(int coins) { }
	public void obstacleCollision() { }
	public int getCollisionCount() { return 0; }
	public int getLevelCoins() { return 0; }
	public int getScore(bool includeCurrent) { return 0; }
	public int getHighScore() { return 0; }
	public void setHighScore(int highScore) { }
	public void SetCoinsOnPause(int coins) { }
	public int GetCoinsOnPause() { return 0; }
	public void SetScoreOnPause(int s) { }
	public int GetScoreOnPause() { return 0; }
	// coins
	public int GetTotalCoins() { return 0; }
	public void adjustTotalCoins(int amount) { }
	public void ReAssignTotalCoins() { }
	public void SpentCoinOnShopping(int coins) { }
	public int GetTotalSpentCoins() { return 0; }
	public void SetCoinDoublerActive() { }
	// mission counters
	public int GetTotalCoinsForMission() { return 0; }
	public void SetTotalCoinsForMission(int coins) { }
	public float GetCumulativeDistanceMovedForMission() { return 0; }
	public void SetCumulativeDistanceMovedForMission(float distance) { }
	public float GetTotalDistMovedForMission() { return 0; }
	public void SetTotalDistanceMovedForMission(float distance) { }
	public float GetPlayerTimeSurvived() { return 0; }
	public void ResetTimePlayerSurvived() { }
	public int getPlayCount() { return 0; }
	public void SetPlayCount(int count) { }
	public int getPlayCountForMission() { return 0; }
	public void SetPlayCountForMission(int count) { }
	public void SetTaxiJumpCount(int count) { }
	public int GetJumpCarCount() { return 0; }
	public void SetJumpCarCount(int count) { }
	public int GetSlidePipeCount() { return 0; }
	public void SetSlidePipeCount(int count) { }
	public int GetManholeStrafeCount() { return 0; }
	public void SetManholeStrafeCount(int count) { }
	public int GetSignalAvoidedCount() { return 0; }
	public void SetSignalAvoidedCount(int count) { }
	public int GetNumOfMagnetPowerUpsCollectedForMission() { return 0; }
	public void SetNumOfMagnetPowerUpsCollectedForMission(int count) { }
	public int GetNumOfDoubleCoinPowerUpsCollectedForMission() { return 0; }
	public void SetNumOfDoubleCoinPowerUpsCollectedForMission(int count) { }
	public int GetNumOfShieldPowerUpsCollectedForMission() { return 0; }
	public void SetNumOfShieldPowerUpCollectedForMission(int count) { }
	public int GetNumOfSpeedPowerUpsCollectedForMission() { return 0; }
	public void SetNumOfSpeedPowerUpsCollectedForMission(int count) { }
	public int GetNumOfMegaCoinsCollected_ForMission() { return 0; }
	public void SetNumOfMegaCoinsCollected_ForMission(int count) { }
	// stats
	public float GetTotalDistanceCovered() { return 0; }
	public int GetTotalTimePlayerSurvived() { return 0; }
	public int GetTotalMegaNaanCollected() { return 0; }
	public void IncrementTotalMegaNaansCollected() { }
	public int GetMaxMegaNaansInOneRunCount() { return 0; }
	public int GetTotalMissionsCompleted() { return 0; }
	public void IncrementMissionsCompleted() { }
	// progression
	public int GetStarCount() { return 0; }
	public void UpdateStarCount(int stars) { }
	public int GetProgressionLevel() { return 0; }
	public void IncrementProgressionLevel() { }
	public bool GetBronzebadge() { return false; }
	public void SetBronzeBadge(bool status) { }
	public bool GetSilverbadge() { return false; }
	public void SetSilverBadge(bool status) { }
	public bool GetGoldbadge() { return false; }
	public void SetGoldBadge(bool status) { }
	public bool GetPlatinumbadge() { return false; }
	public void SetPlatinumBadge(bool status) { }
	public bool GetRatePanelStatus() { return false; }
	public void SetRatePanelStatus(bool status) { }
	// upgrades and power-ups
	public int GetUpgradeLevel(string id) { return 0; }
	public void SetUpgradeLevel(string id, int level) { }
	public float getPowerUpLength(PowerUpTypes powerUpType) { return 0; }
	public int getPowerUpCost(PowerUpTypes powerUpType) { return 0; }
	public void upgradePowerUp(PowerUpTypes powerUpType) { }
	public int GetHeadStartCount() { return 0; }
	public void UpdateHeadStartCount(int count) { }
	public int GetMegaHeadStartCount() { return 0; }
	public void UpdateMegaHeadStartCount(int count) { }
	public int GetReviveCount() { return 0; }
	public void UpdateReviveCount(int count) { }
	public float GetHeadStartPowerupDistance() { return 0; }
	public float GetMegaHeadStartPowerupDistance() { return 0; }
	// characters
	public int getCharacterCost(int character) { return 0; }
	public void purchaseCharacter(int character) { }
	public int getSelectedCharacter() { return 0; }
	public void setSelectedCharacter(int character) { }
	public int GetHighLightedCharacter() { return 0; }
	public void SetHighLightedCharacter(int character) { }
	public GameObject getCharacterPrefab(int character) { return null; }
	public GameObject getChaseObjectPrefab() { return null; }
	// settings
	public bool getMusicState() { return false; }
	public void setMusicState(bool state) { }
	public bool getSFXState() { return false; }
	public void setSFXState(bool state) { }
	public bool getTutorialState() { return false; }
	public void setTutorialState(bool state) { }
	public int getLanguage() { return 0; }
	public void setLanguage(int language) { }
	// daily challenge
	public string GetActiveDailyChallengeDate() { return ""; }
	public void SetActiveDailyChallengeDate(string date) { }
	public string GetActiveDailyChallengeWord_En() { return ""; }
	public void SetActiveDailyChallengeWord_En(string word) { }
	public string GetActiveDailyChallengeWord_Ar() { return ""; }
	public void SetActiveDailyChallengeWord_Ar(string word) { }
	public string GetActiveDailyChallengePickedUpWord() { return ""; }
	public void SetActiveDailyChallengePickedUpWord(string word) { }
	public bool GetIsDailyChallengeCompleted() { return false; }
	public void SetIsDailyChallengeCompleted(bool status) { }
	public string GetDailyChallengeLanguage() { return ""; }
}

/*
 * Keeps two kinds of state: fields for the run in progress, and saved progress read and written
 * through PlayerPrefs on each call. Only the coin total and TaxiJumpCount are held in fields. The
 * coin total is loaded in Awake and written back on every change. A run goes through reset, then
 * counters such as addToCoins and AddTimePlayerSurvived during play, then gameOver, which folds
 * the run values into the saved totals. Prices and power-up values come from StoreData and
 * UpgradeData, which must be filled before those getters are called.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The player's saved progress (PlayerPrefs; the coin total encrypted through SecurePlayerPrefs)
/// and the values of the current run, which gameOver banks.
/// </summary>
public class DataManager : MonoBehaviour {
	public static DataManager instance;
	public GameObject[] characterPrefabs;
	public GameObject chaseObjectPrefab;
	/// <summary>
	/// Kept as a float; getScore truncates it, so 99.9 reports as 99.
	/// </summary>
	public float score;
	public int levelCoins;
	public bool isHighScore;
	/// <summary>
	/// Mirrors the saved TaxiJumpCount: it is loaded in Awake and updated together with the saved
	/// value by SetTaxiJumpCount.
	/// </summary>
	public int TaxiJumpCount;
	public int magnetUpgradeLevelForMission;
	public int doubleCoinUpgradeLevelForMission;
	public int shieldUpgradeLevelForMission;
	public int speedUpgradeLevelForMission;
	/// <summary>
	/// Passed to both SecurePlayerPrefs calls for TotalCoins, so the read in ReAssignTotalCoins and
	/// the write in adjustTotalCoins use the same value.
	/// </summary>
	private const string coinsPassword = "naan-coins";
	/// <summary>
	/// Returned by GetHeadStartPowerupDistance; getPowerUpLength gives head starts no time length.
	/// </summary>
	private const float headStartDistance = 500;
	private const float megaHeadStartDistance = 1000;
	/// <summary>
	/// Seconds getPowerUpLength returns for Revive.
	/// </summary>
	private const float reviveLength = 3;
	/// <summary>
	/// In-memory copy of the saved coin total. Every change goes through adjustTotalCoins, which
	/// saves it at once, so the copy and the saved value stay equal.
	/// </summary>
	private int totalCoins;
	private int collisionCount;
	private float distanceMoved;
	private float timeSurvived;
	/// <summary>
	/// Grows alongside timeSurvived, but ResetTimePlayerSurvived leaves it alone. That lets
	/// gameOver bank the whole run's time even when the survival timer was restarted mid-run.
	/// </summary>
	private float runTime;
	private int megaNaansCollected;
	/// <summary>
	/// The store carousel's current character. It is kept only in memory, unlike the selected
	/// character, which is saved.
	/// </summary>
	private int highLightedCharacter;

	/// <summary>
	/// Only the coin total and the taxi jump count are loaded here; other saved values are read
	/// from PlayerPrefs on each call.
	/// </summary>
	void Awake() {
		instance = this;
		ReAssignTotalCoins();
		TaxiJumpCount = PlayerPrefs.GetInt("TaxiJumpCount");
	}

	/// <summary>Hex HMAC-SHA256 of the request JSON; the key is the GAME_SIGNATURE_KEY setting.</summary>
	public static string CreateSignature(string json) {
		// The key comes from the GAME_SIGNATURE_KEY environment variable, with a built-in fallback
		// when it is unset. The UTF-8 bytes of key and JSON go into HMAC-SHA256, and the 32-byte
		// hash becomes 64 lowercase hex digits without dashes.
		string key = Environment.GetEnvironmentVariable("GAME_SIGNATURE_KEY") ?? "development-signature-key";
		using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
			return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(json))).Replace("-", "").ToLower();
	}

	/// <summary>
	/// Read-modify-write. A missing key reads as 0, so the first Add of 3 stores 3, and a negative
	/// amount lowers the value.
	/// </summary>
	static void Add(string key, int amount) { PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount); }
	/// <summary>
	/// Booleans are stored as ints. Only 1 reads as true, and an unset key gives the default.
	/// </summary>
	static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
	static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	// run
	public void reset() {
		// Clears only the run's fields; saved values and TaxiJumpCount are untouched. isHighScore
		// must be cleared here because gameOver only ever sets it.
		score = 0;
		levelCoins = 0;
		isHighScore = false;
		collisionCount = 0;
		distanceMoved = 0;
		timeSurvived = 0;
		runTime = 0;
		megaNaansCollected = 0;
	}
	/// <summary>Banks the run: coins, coins for missions, high score, distance, time and mega naans.</summary>
	public void gameOver() {
		// The run's coins go into the saved total and the mission coin counter first. The high
		// score check comes next, then the lifetime distance, time and mega naan records.
		adjustTotalCoins(levelCoins);
		SetTotalCoinsForMission(GetTotalCoinsForMission() + levelCoins);
		// The comparison is strict. With 1200 saved, a run scoring 1200 leaves isHighScore false
		// and the record unchanged.
		if (getScore(false) > getHighScore()) {
			setHighScore(getScore(false));
			isHighScore = true;
		}
		// The saved total is a float, but the run distance is truncated before adding. For
		// example, 1000 saved plus a 250.7 run stores 1250.
		PlayerPrefs.SetFloat("TotalDistance", GetTotalDistanceCovered() + (int) distanceMoved);
		// Uses runTime rather than timeSurvived, so restarts of the survival timer during the run
		// still count toward the total.
		Add("TotalTimeSurvived", (int) runTime);
		// This only ever raises the one-run record, never lowers it.
		if (megaNaansCollected > GetMaxMegaNaansInOneRunCount())
			PlayerPrefs.SetInt("MaxMegaNaansInOneRun", megaNaansCollected);
	}
	/// <summary>
	/// The doubler flag is read on every call. With it set, a pickup of 5 adds 10 to the run.
	/// </summary>
	public void addToCoins(int coins) { levelCoins += GetBool("CoinDoubler", false) ? coins * 2 : coins; }
	public void obstacleCollision() { collisionCount++; }
	public int getCollisionCount() { return collisionCount; }
	public int getLevelCoins() { return levelCoins; }
	public int getScore(bool includeCurrent) { return (int) score; }
	public int getHighScore() { return PlayerPrefs.GetInt("HighScore"); }
	public void setHighScore(int highScore) { PlayerPrefs.SetInt("HighScore", highScore); }
	/// <summary>
	/// Pause values are saved straight to PlayerPrefs, so they outlast the run fields that reset
	/// clears.
	/// </summary>
	public void SetCoinsOnPause(int coins) { PlayerPrefs.SetInt("CoinsOnPause", coins); }
	public int GetCoinsOnPause() { return PlayerPrefs.GetInt("CoinsOnPause"); }
	public void SetScoreOnPause(int s) { PlayerPrefs.SetInt("ScoreOnPause", s); }
	public int GetScoreOnPause() { return PlayerPrefs.GetInt("ScoreOnPause"); }
	// coins
	public int GetTotalCoins() { return totalCoins; }
	/// <summary>
	/// A negative amount takes coins away. The new total is saved on each call, so the stored value
	/// never lags the field.
	/// </summary>
	public void adjustTotalCoins(int amount) {
		totalCoins += amount;
		SecurePlayerPrefs.SetInt("TotalCoins", totalCoins, coinsPassword);
	}
	/// <summary>Reads the coin total again from the saved (encrypted) value.</summary>
	public void ReAssignTotalCoins() { totalCoins = SecurePlayerPrefs.GetInt("TotalCoins", 0, coinsPassword); }
	/// <summary>
	/// Records only the spending statistic; the coin total itself changes only through
	/// adjustTotalCoins.
	/// </summary>
	public void SpentCoinOnShopping(int coins) { Add("TotalSpentCoins", coins); }
	public int GetTotalSpentCoins() { return PlayerPrefs.GetInt("TotalSpentCoins"); }
	/// <summary>The bought coin doubler: coins collected from now on count double.</summary>
	public void SetCoinDoublerActive() { SetBool("CoinDoubler", true); }
	// mission counters
	public int GetTotalCoinsForMission() { return PlayerPrefs.GetInt("TotalCoinsForMission"); }
	/// <summary>
	/// Takes an absolute value, so callers add to the current count themselves, as gameOver does.
	/// </summary>
	public void SetTotalCoinsForMission(int coins) { PlayerPrefs.SetInt("TotalCoinsForMission", coins); }
	public float GetCumulativeDistanceMovedForMission() { return PlayerPrefs.GetFloat("CumulativeDistanceForMission"); }
	public void SetCumulativeDistanceMovedForMission(float distance) { PlayerPrefs.SetFloat("CumulativeDistanceForMission", distance); }
	/// <summary>The distance of this run.</summary>
	public float GetTotalDistMovedForMission() { return distanceMoved; }
	/// <summary>
	/// Overwrites the run's distance rather than adding to it; gameOver banks whatever was last
	/// set.
	/// </summary>
	public void SetTotalDistanceMovedForMission(float distance) { distanceMoved = distance; }
	public float GetPlayerTimeSurvived() { return timeSurvived; }
	/// <summary>
	/// Each call feeds both the survival timer and the run's time total.
	/// </summary>
	public void AddTimePlayerSurvived(float time) {
		timeSurvived += time;
		runTime += time;
	}
	public void ResetTimePlayerSurvived() { timeSurvived = 0; }
	/// <summary>
	/// The play counts and the obstacle counters below are stored as absolute values; an unset key
	/// reads 0.
	/// </summary>
	public int getPlayCount() { return PlayerPrefs.GetInt("PlayCount"); }
	public void SetPlayCount(int count) { PlayerPrefs.SetInt("PlayCount", count); }
	public int getPlayCountForMission() { return PlayerPrefs.GetInt("PlayCountForMission"); }
	public void SetPlayCountForMission(int count) { PlayerPrefs.SetInt("PlayCountForMission", count); }
	/// <summary>
	/// The assignment inside the call updates the cached field and the saved value in one step.
	/// </summary>
	public void SetTaxiJumpCount(int count) { PlayerPrefs.SetInt("TaxiJumpCount", TaxiJumpCount = count); }
	public int GetJumpCarCount() { return PlayerPrefs.GetInt("JumpCarCount"); }
	public void SetJumpCarCount(int count) { PlayerPrefs.SetInt("JumpCarCount", count); }
	public int GetSlidePipeCount() { return PlayerPrefs.GetInt("SlidePipeCount"); }
	public void SetSlidePipeCount(int count) { PlayerPrefs.SetInt("SlidePipeCount", count); }
	public int GetManholeStrafeCount() { return PlayerPrefs.GetInt("ManholeStrafeCount"); }
	public void SetManholeStrafeCount(int count) { PlayerPrefs.SetInt("ManholeStrafeCount", count); }
	public int GetSignalAvoidedCount() { return PlayerPrefs.GetInt("SignalAvoidedCount"); }
	public void SetSignalAvoidedCount(int count) { PlayerPrefs.SetInt("SignalAvoidedCount", count); }
	public int GetNumOfMagnetPowerUpsCollectedForMission() { return PlayerPrefs.GetInt("MagnetPowerUpsForMission"); }
	public void SetNumOfMagnetPowerUpsCollectedForMission(int count) { PlayerPrefs.SetInt("MagnetPowerUpsForMission", count); }
	public int GetNumOfDoubleCoinPowerUpsCollectedForMission() { return PlayerPrefs.GetInt("DoubleCoinPowerUpsForMission"); }
	public void SetNumOfDoubleCoinPowerUpsCollectedForMission(int count) { PlayerPrefs.SetInt("DoubleCoinPowerUpsForMission", count); }
	public int GetNumOfShieldPowerUpsCollectedForMission() { return PlayerPrefs.GetInt("ShieldPowerUpsForMission"); }
	public void SetNumOfShieldPowerUpCollectedForMission(int count) { PlayerPrefs.SetInt("ShieldPowerUpsForMission", count); }
	public int GetNumOfSpeedPowerUpsCollectedForMission() { return PlayerPrefs.GetInt("SpeedPowerUpsForMission"); }
	public void SetNumOfSpeedPowerUpsCollectedForMission(int count) { PlayerPrefs.SetInt("SpeedPowerUpsForMission", count); }
	public int GetNumOfMegaCoinsCollected_ForMission() { return PlayerPrefs.GetInt("MegaCoinsForMission"); }
	public void SetNumOfMegaCoinsCollected_ForMission(int count) { PlayerPrefs.SetInt("MegaCoinsForMission", count); }
	// stats
	public int GetTotalDistanceCovered() { return (int) PlayerPrefs.GetFloat("TotalDistance"); }
	public int GetTotalTimePlayerSurvived() { return PlayerPrefs.GetInt("TotalTimeSurvived"); }
	public int GetTotalMegaNaanCollected() { return PlayerPrefs.GetInt("TotalMegaNaans"); }
	/// <summary>
	/// Bumps the run's count, which gameOver checks against the one-run record, and the lifetime
	/// total together.
	/// </summary>
	public void IncrementTotalMegaNaansCollected() {
		megaNaansCollected++;
		Add("TotalMegaNaans", 1);
	}
	public int GetMaxMegaNaansInOneRunCount() { return PlayerPrefs.GetInt("MaxMegaNaansInOneRun"); }
	public int GetTotalMissionsCompleted() { return PlayerPrefs.GetInt("MissionsCompleted"); }
	/// <summary>
	/// Adds one per call, so it must be called once for each completed mission.
	/// </summary>
	public void IncrementMissionsCompleted() { Add("MissionsCompleted", 1); }
	// progression
	public int GetStarCount() { return PlayerPrefs.GetInt("Stars"); }
	/// <summary>
	/// Adds to the saved star count rather than replacing it.
	/// </summary>
	public void UpdateStarCount(int stars) { Add("Stars", stars); }
	public int GetProgressionLevel() { return PlayerPrefs.GetInt("ProgressionLevel"); }
	public void IncrementProgressionLevel() { Add("ProgressionLevel", 1); }
	public bool GetBronzebadge() { return GetBool("BronzeBadge", false); }
	/// <summary>
	/// Badges and the rate-panel flag read as false until set.
	/// </summary>
	public void SetBronzeBadge(bool status) { SetBool("BronzeBadge", status); }
	public bool GetSilverbadge() { return GetBool("SilverBadge", false); }
	public void SetSilverBadge(bool status) { SetBool("SilverBadge", status); }
	public bool GetGoldbadge() { return GetBool("GoldBadge", false); }
	public void SetGoldBadge(bool status) { SetBool("GoldBadge", status); }
	public bool GetPlatinumbadge() { return GetBool("PlatinumBadge", false); }
	public void SetPlatinumBadge(bool status) { SetBool("PlatinumBadge", status); }
	public bool GetRatePanelStatus() { return GetBool("RatePanelShown", false); }
	public void SetRatePanelStatus(bool status) { SetBool("RatePanelShown", status); }
	// upgrades and power-ups
	public int GetUpgradeLevel(string id) { return PlayerPrefs.GetInt("UpgradeLevel_" + id); }
	/// <summary>
	/// Each upgrade id has its own key; an id never set reads level 0.
	/// </summary>
	public void SetUpgradeLevel(string id, int level) { PlayerPrefs.SetInt("UpgradeLevel_" + id, level); }
	/// <summary>CoinMagnet, DoubleCoin, Invincibility and SpeedIncrease are upgrade items 0-3.</summary>
	UpgradeDataItem getUpgradeItem(PowerUpTypes powerUpType) {
		// The item list is one place ahead of the enum, so CoinMagnet reads item 1 and
		// SpeedIncrease reads item 4.
		UpgradeDataItem item = UpgradeData.instance.upgradeDataItem[(int) powerUpType + 1];
		// refreshes the level that getCost and getDuration read
		item.getUpgradelevel();
		// The same item is returned after the refresh, so the caller's next getCost or getDuration
		// sees the current level.
		return item;
	}
	/// <summary>Seconds the power-up lasts at its upgrade level; head starts end by distance instead.</summary>
	public float getPowerUpLength(PowerUpTypes powerUpType) {
		// Types up to SpeedIncrease in enum order take their duration from the upgrade item.
		// Revive lasts reviveLength, 3 s, and any other type gets 0.
		if (powerUpType <= PowerUpTypes.SpeedIncrease)
			return getUpgradeItem(powerUpType).getDuration();
		return powerUpType == PowerUpTypes.Revive ? reviveLength : 0;
	}
	/// <summary>
	/// The cost is kept as a string; int.Parse throws a FormatException if it is not a plain
	/// integer.
	/// </summary>
	public int getPowerUpCost(PowerUpTypes powerUpType) { return int.Parse(getUpgradeItem(powerUpType).getCost()); }
	public void upgradePowerUp(PowerUpTypes powerUpType) { getUpgradeItem(powerUpType).incrementUpgradeLevel(); }
	public int GetHeadStartCount() { return PlayerPrefs.GetInt("HeadStartCount"); }
	/// <summary>
	/// Head start, mega head start and revive stocks add the given count, so a negative count
	/// lowers them.
	/// </summary>
	public void UpdateHeadStartCount(int count) { Add("HeadStartCount", count); }
	public int GetMegaHeadStartCount() { return PlayerPrefs.GetInt("MegaHeadStartCount"); }
	public void UpdateMegaHeadStartCount(int count) { Add("MegaHeadStartCount", count); }
	public int GetReviveCount() { return PlayerPrefs.GetInt("ReviveCount"); }
	public void UpdateReviveCount(int count) { Add("ReviveCount", count); }
	public float GetHeadStartPowerupDistance() { return headStartDistance; }
	public float GetMegaHeadStartPowerupDistance() { return megaHeadStartDistance; }
	// characters
	/// <summary>-1 once the character is owned (character 0 always is), else its store price.</summary>
	public int getCharacterCost(int character) {
		// The purchase flag defaults to true only for character 0, so it reads as owned with no
		// saved key. For example, an unbought character 2 returns customizationData[2]'s price.
		if (GetBool("CharacterPurchased_" + character, character == 0))
			return -1;
		return StoreData.instance.customizationData[character].getPrice();
	}
	public void purchaseCharacter(int character) { SetBool("CharacterPurchased_" + character, true); }
	/// <summary>
	/// An unset selection reads 0, the character that starts owned.
	/// </summary>
	public int getSelectedCharacter() { return PlayerPrefs.GetInt("SelectedCharacter"); }
	public void setSelectedCharacter(int character) { PlayerPrefs.SetInt("SelectedCharacter", character); }
	public int GetHighLightedCharacter() { return highLightedCharacter; }
	/// <summary>
	/// Not saved: a restart forgets the highlighted character.
	/// </summary>
	public void SetHighLightedCharacter(int character) { highLightedCharacter = character; }
	/// <summary>
	/// Indexes characterPrefabs directly, so the character number must be within the array.
	/// </summary>
	public GameObject getCharacterPrefab(int character) { return characterPrefabs[character]; }
	public GameObject getChaseObjectPrefab() { return chaseObjectPrefab; }
	// settings
	public bool getMusicState() { return GetBool("Music", true); }
	/// <summary>
	/// Music, sound effects and the tutorial read as on until set off.
	/// </summary>
	public void setMusicState(bool state) { SetBool("Music", state); }
	public bool getSFXState() { return GetBool("SFX", true); }
	public void setSFXState(bool state) { SetBool("SFX", state); }
	public bool getTutorialState() { return GetBool("Tutorial", true); }
	public void setTutorialState(bool state) { SetBool("Tutorial", state); }
	/// <summary>
	/// An unset language reads as 0.
	/// </summary>
	public int getLanguage() { return PlayerPrefs.GetInt("Language"); }
	public void setLanguage(int language) { PlayerPrefs.SetInt("Language", language); }
	// daily challenge
	/// <summary>The date the word was fetched, kept per language: a start in the other language fetches its word.</summary>
	public string GetActiveDailyChallengeDate() { return PlayerPrefs.GetString("DailyChallengeDate_" + GetDailyChallengeLanguage()); }
	/// <summary>
	/// Each language has its own date key, such as DailyChallengeDate_Ar, so fetching one
	/// language's word leaves the other's date alone.
	/// </summary>
	public void SetActiveDailyChallengeDate(string date) { PlayerPrefs.SetString("DailyChallengeDate_" + GetDailyChallengeLanguage(), date); }
	public string GetActiveDailyChallengeWord_En() { return PlayerPrefs.GetString("DailyChallengeWord_En"); }
	/// <summary>
	/// The English and Arabic words are saved under separate keys.
	/// </summary>
	public void SetActiveDailyChallengeWord_En(string word) { PlayerPrefs.SetString("DailyChallengeWord_En", word); }
	public string GetActiveDailyChallengeWord_Ar() { return PlayerPrefs.GetString("DailyChallengeWord_Ar"); }
	public void SetActiveDailyChallengeWord_Ar(string word) { PlayerPrefs.SetString("DailyChallengeWord_Ar", word); }
	/// <summary>
	/// One key serves both languages, unlike the date.
	/// </summary>
	public string GetActiveDailyChallengePickedUpWord() { return PlayerPrefs.GetString("DailyChallengePickedUpWord"); }
	public void SetActiveDailyChallengePickedUpWord(string word) { PlayerPrefs.SetString("DailyChallengePickedUpWord", word); }
	public bool GetIsDailyChallengeCompleted() { return GetBool("DailyChallengeCompleted", false); }
	public void SetIsDailyChallengeCompleted(bool status) { SetBool("DailyChallengeCompleted", status); }
	/// <summary>"Ar" when the game is in Arabic, else "En": the word is asked in the game's language.</summary>
	public string GetDailyChallengeLanguage() { return (LanguageSelectionType) getLanguage() == LanguageSelectionType.Arabic ? "Ar" : "En"; }
}

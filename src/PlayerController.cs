/*
 * Moves the player forward each frame while GameManager reports a running, unpaused game that lets
 * the player run, adding the distance to the score and the mission counters. Trigger contacts are
 * sorted by component, tag and name into obstacle hits, coins, power-ups, cleared obstacles and
 * daily-challenge letters, each passed to GameManager or counted in DataManager. Power-ups set the
 * speed factor, the coin magnet or the blinking that Update drives; init records the start
 * position that reset returns to.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static PlayerController instance;
	public PlayerAnimation playerAnimation;
	public int maxCollisions;
	public bool bDeathAnimatPlaying;
	public float runSpeed = 10f;
	public float powerUpSpeedFactor = 3f;
	public float slotWidth = 2f;
	public float stumbleCutoff = 2f;
	/// <summary>
	/// Blink phases per second: with 10, the renderers flip every tenth of a second.
	/// </summary>
	public float blinkRate = 10f;
	private Vector3 startPosition;
	/// <summary>
	/// Lane offset from the start x in slot widths, kept between -1 and 1 by changeSlots.
	/// </summary>
	private float slot;
	private float lastStumbleTime;
	private float speedFactor = 1f;
	private bool blinking;

	void Awake() {
		instance = this;
	}

	public void init() {
		startPosition = transform.position;
		reset();
	}

	public void reset() {
		transform.position = startPosition;
		slot = 0;
		// Set in the past so the first hit of a run can stumble: Time.time minus it is at least
		// stumbleCutoff.
		lastStumbleTime = -stumbleCutoff;
		speedFactor = 1f;
		bDeathAnimatPlaying = false;
		DeActivatePlayerBlink();
	}

	public void startGame() {
		StartIdleAnim();
	}

	public void Run() {
		SetPlayerRunAnimation();
	}

	void Update() {
		if (blinking) {
			// Renderers show on even phases: at Time.time 1.25 with blinkRate 10 the phase is 12,
			// so they show.
			foreach (Renderer r in GetComponentsInChildren< Renderer >())
				r.enabled = (int)(Time.time * blinkRate) % 2 == 0;
		}
		GameManager gameManager = GameManager.instance;
		if (!gameManager.shouldPlayerRun || !gameManager.isGameActive() || gameManager._gamePaused)
			return;
		// With runSpeed 10, speedFactor 3 from a speed power-up and a 0.02 s frame, the player
		// moves 0.6 units.
		float distance = runSpeed * speedFactor * Time.deltaTime;
		transform.Translate(Vector3.forward * distance);
		DataManager dataManager = DataManager.instance;
		dataManager.score += distance * MissionManager.instance.getScoreMultiplier();
		dataManager.SetCumulativeDistanceMovedForMission(dataManager.GetCumulativeDistanceMovedForMission() + distance);
		dataManager.SetTotalDistanceMovedForMission(dataManager.GetTotalDistMovedForMission() + distance);
		dataManager.AddTimePlayerSurvived(Time.deltaTime);
	}

	public void gameOver(GameOverType gameOverType, ObstacleObject obstacle, bool waitForFrame) {
		// the run is over: no revive is on offer any more
		GameManager.instance.isReviveActive = false;
		// Ends any speed power-up and revive blinking, so the player is left at normal speed and
		// fully visible.
		speedFactor = 1f;
		DeActivatePlayerBlink();
	}

	public void obstacleCollision(Transform obstacle, Vector3 position) {
		CameraController.instance.isShaking = true;
	}

	// A side-on hit stumbles, unless the player stumbled within stumbleCutoff seconds.
	public bool stumbleOnCollision(Vector3 direction, string obstacleName) {
		// With stumbleCutoff 2, a hit at 10.5 s after a stumble at 9 s returns false and keeps
		// lastStumbleTime at 9.
		if (Time.time - lastStumbleTime < stumbleCutoff)
			return false;
		lastStumbleTime = Time.time;
		playerAnimation.stumble();
		return true;
	}

	// Bounces the player one slot away from an obstacle on the left (or right).
	public void changeSlots(bool left) {
		// Left adds a slot and right takes one away; past an outer lane the slot stays at -1 or 1.
		// With slotWidth 2, slot 1 puts x two units from the start.
		slot = Mathf.Clamp(slot + (left ? 1 : -1), -1, 1);
		Vector3 position = transform.localPosition;
		position.x = startPosition.x + slot * slotWidth;
		transform.localPosition = position;
	}

	public void activatePowerUp(PowerUpTypes powerUpType, bool activate) {
		switch (powerUpType) {
		case PowerUpTypes.SpeedIncrease:
		case PowerUpTypes.HeadStart:
		case PowerUpTypes.MegaHeadStart:
			// The three speed power-ups share one factor; turning any of them off sets it back to
			// 1.
			speedFactor = activate ? powerUpSpeedFactor : 1f;
			playerAnimation.setRunSpeed(speedFactor, 1);
			break;
		case PowerUpTypes.CoinMagnet:
			GameManager.instance.isCoinMagnetActivated = activate;
			transform.FindChild("CoinMagnetTrigger").gameObject.SetActive(activate);
			break;
		case PowerUpTypes.Revive:
			if (activate)
				blinking = true;
			else
				DeActivatePlayerBlink();
			break;
		}
	}

	public void StartIdleAnim() {
		playerAnimation.idle();
	}

	public void SetPlayerRunAnimation() {
		playerAnimation.run();
	}

	public void DeActivatePlayerBlink() {
		blinking = false;
		// Renderers are switched back on here, since Update leaves them in whatever blink phase it
		// last set.
		foreach (Renderer r in GetComponentsInChildren< Renderer >())
			r.enabled = true;
	}

	public void SetStartUpPositionAndRotation() {
		transform.position = startPosition;
		transform.rotation = Quaternion.identity;
	}

	void OnTriggerEnter(Collider other) {
		GameManager gameManager = GameManager.instance;
		DataManager dataManager = DataManager.instance;
		ObstacleObject obstacle = other.GetComponent< ObstacleObject >();
		if (obstacle != null) {
			gameManager.obstacleCollision(obstacle, transform.position);
		} else if (other.tag == "Coin") {
			gameManager.coinCollected(gameManager.coinCollected());
			other.gameObject.SetActive(false);
		} else if (other.tag == "PowerUp") {
			// The object's name must match a PowerUpTypes member exactly; Enum.Parse throws on any
			// other name.
			PowerUpTypes powerUpType = (PowerUpTypes) System.Enum.Parse(typeof(PowerUpTypes), other.name);
			switch (powerUpType) {
			case PowerUpTypes.MegaCoin:
				gameManager.coinCollected(gameManager.megaCoinCollected());
				dataManager.SetNumOfMegaCoinsCollected_ForMission(dataManager.GetNumOfMegaCoinsCollected_ForMission() + 1);
				break;
			case PowerUpTypes.DoubleCoin:
				dataManager.SetNumOfDoubleCoinPowerUpsCollectedForMission(dataManager.GetNumOfDoubleCoinPowerUpsCollectedForMission() + 1);
				break;
			case PowerUpTypes.Invincibility:
				dataManager.SetNumOfShieldPowerUpCollectedForMission(dataManager.GetNumOfShieldPowerUpsCollectedForMission() + 1);
				break;
			case PowerUpTypes.SpeedIncrease:
				dataManager.SetNumOfSpeedPowerUpsCollectedForMission(dataManager.GetNumOfSpeedPowerUpsCollectedForMission() + 1);
				break;
			case PowerUpTypes.CoinMagnet:
				dataManager.SetNumOfMagnetPowerUpsCollectedForMission(dataManager.GetNumOfMagnetPowerUpsCollectedForMission() + 1);
				break;
			}
			gameManager.activatePowerUp(powerUpType, true);
			other.gameObject.SetActive(false);
		} else if (other.tag == "ObstaclePassed") {
			// the trigger past an obstacle that the player cleared, named as the obstacle
			string obstacleName = other.name.ToLower();
			// Taxi is tested before car, so a name holding both counts only as a taxi jump.
			if (obstacleName.Contains("taxi"))
				dataManager.SetTaxiJumpCount(dataManager.TaxiJumpCount + 1);
			else if (obstacleName.Contains("car"))
				dataManager.SetJumpCarCount(dataManager.GetJumpCarCount() + 1);
			else if (obstacleName.Contains("pipe"))
				dataManager.SetSlidePipeCount(dataManager.GetSlidePipeCount() + 1);
			else if (obstacleName.Contains("signal"))
				dataManager.SetSignalAvoidedCount(dataManager.GetSignalAvoidedCount() + 1);
			else if (obstacleName.Contains("manhole"))
				dataManager.SetManholeStrafeCount(dataManager.GetManholeStrafeCount() + 1);
		} else {
			// a daily challenge letter counts when it is the next one of the word
			int index = System.Array.IndexOf(gameManager.DailyChallengeWordGO, other.gameObject);
			string pickedUpWord = dataManager.GetActiveDailyChallengePickedUpWord();
			// Letters count only in order: the picked-up word's length is the index due next, so
			// with two letters picked up only the object at index 2 counts and others stay in
			// place.
			if (index >= 0 && index == pickedUpWord.Length) {
				dataManager.SetActiveDailyChallengePickedUpWord(pickedUpWord + gameManager.GetDailyChallengeWord()[index]);
				gameManager.isDailyChallengeOn = true;
				other.gameObject.SetActive(false);
			}
		}
	}
}

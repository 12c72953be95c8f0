/*
 * Holds at most one active power-up and ends it. Update counts timeLeft down only while the game
 * is active and unpaused. A head start instead waits until the player's z passes a target. Either
 * way, the power-up is cleared first and then reported to GameManager.activatePowerUp with false.
 */
using UnityEngine;

// One power-up at a time: it ends after its length in seconds of running, a head start after its distance.
public class PowerUpManager : MonoBehaviour {
	public static PowerUpManager instance;
	private PowerUpTypes activePowerUp = PowerUpTypes.None;
	private float timeLeft;
	/// <summary>
	/// A value of -1 means there is no distance target, so Update ends the power-up by time. Each
	/// activatePowerUp call sets it back to -1.
	/// </summary>
	private float endDistance = -1;

	void Awake() {
		instance = this;
	}

	public void activatePowerUp(PowerUpTypes powerUpType) {
		activePowerUp = powerUpType;
		timeLeft = DataManager.instance.getPowerUpLength(powerUpType);
		endDistance = -1;
	}

	public void activatePowerUpHeadStart(PowerUpTypes powerUpType, float distance) {
		activePowerUp = powerUpType;
		// The end is set by distance: a player at z 100 given 500 finishes at z 600, whatever
		// timeLeft holds.
		endDistance = PlayerController.instance.transform.position.z + distance;
	}

	public void deactivatePowerUp() {
		activePowerUp = PowerUpTypes.None;
	}

	public PowerUpTypes getActivePowerUp() {
		return activePowerUp;
	}

	public bool isPowerUpActive(PowerUpTypes powerUpType) {
		return activePowerUp == powerUpType;
	}

	public void reset() {
		deactivatePowerUp();
	}

	void Update() {
		if (activePowerUp == PowerUpTypes.None || !GameManager.instance.isGameActive() || GameManager.instance._gamePaused)
			return;
		timeLeft -= Time.deltaTime;
		if (endDistance >= 0 ? PlayerController.instance.transform.position.z >= endDistance : timeLeft <= 0) {
			PowerUpTypes powerUpType = activePowerUp;
			deactivatePowerUp();
			GameManager.instance.activatePowerUp(powerUpType, false);
		}
	}
}

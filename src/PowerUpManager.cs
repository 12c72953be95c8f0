using UnityEngine;

public class PowerUpManager : MonoBehaviour {
	public static PowerUpManager instance;

	public void activatePowerUp(PowerUpTypes powerUpType) { }
	public void activatePowerUpHeadStart(PowerUpTypes powerUpType, float distance) { }
	public void deactivatePowerUp() { }
	public PowerUpTypes getActivePowerUp() { return PowerUpTypes.None; }
	public bool isPowerUpActive(PowerUpTypes powerUpType) { return false; }
	public void reset() { }
}

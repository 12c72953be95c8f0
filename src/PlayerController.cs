using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static PlayerController instance;
	public PlayerAnimation playerAnimation;
	public int maxCollisions;
	public bool bDeathAnimatPlaying;

	public void init() { }
	public void reset() { }
	public void startGame() { }
	public void Run() { }
	public void gameOver(GameOverType gameOverType, ObstacleObject obstacle, bool waitForFrame) { }
	public void obstacleCollision(Transform obstacle, Vector3 position) { }
	public bool stumbleOnCollision(Vector3 direction, string obstacleName) { return false; }
	public void changeSlots(bool left) { }
	public void activatePowerUp(PowerUpTypes powerUpType, bool activate) { }
	public void StartIdleAnim() { }
	public void SetPlayerRunAnimation() { }
	public void DeActivatePlayerBlink() { }
	public void SetStartUpPositionAndRotation() { }
}

using UnityEngine;

public class ChaseController : MonoBehaviour {
	public static ChaseController instance;
	public bool bGameOver;

	public void approach() { }
	public bool isVisible() { return false; }
	public void Snooze() { }
	public void ResetApproachTime() { }
	public void gameOver(GameOverType gameOverType, ObstacleObject obstacle) { }
	public void reset() { }
	public void startGame() { }
	public void ApplyRunAnimation() { }
}

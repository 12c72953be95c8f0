/*
 * Publishes itself as instance in Awake. Every camera method takes its arguments and does nothing,
 * and isShaking is only a flag.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public static CameraController instance;
	public bool isShaking;

	void Awake() {
		instance = this;
	}

	public void RunSplinceAnimation(string sequence) { }
	public void StopITweenAnimation(string sequence) { }
	public void SetCamPositionForPeep() { }
	public void startGame(bool fromRestart) { }
	public void gameOver(GameOverType gameOverType) { }
	public void reset() { }
}

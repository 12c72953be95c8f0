/*
 * Enables this component when a game starts and disables it at game over.
 */
using UnityEngine;

public class InputController : MonoBehaviour {
	public static InputController instance;

	void Awake() {
		instance = this;
	}

	public void startGame() {
		enabled = true;
	}

	public void gameOver() {
		enabled = false;
	}
}

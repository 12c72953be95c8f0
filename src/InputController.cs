using UnityEngine;

public class InputController : MonoBehaviour {
	public static InputController instance;

	public void startGame() { }
	public void gameOver() { }
}

/*
 * Publishes itself as instance in Awake; gameOver does nothing.
 */
using UnityEngine;

public class CoinGUICollection : MonoBehaviour {
	public static CoinGUICollection instance;

	void Awake() {
		instance = this;
	}

	public void gameOver() { }
}

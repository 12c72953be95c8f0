using UnityEngine;

public class CoinGUICollection : MonoBehaviour {
	public static CoinGUICollection instance;

	public void gameOver() { }
}

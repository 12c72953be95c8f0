using UnityEngine;

/// <summary>
/// Enabled at game over on the end-game coins label: rolls the label up from 0 to the run's coins,
/// then turns itself off so the next game over starts it again.
/// </summary>
public class CoinsRollingAnimation : MonoBehaviour {
	public float duration = 1f;
	float startTime;

	void OnEnable() {
		startTime = Time.time;
	}

	void Update() {
		float t = Mathf.Min((Time.time - startTime) / duration, 1f);
		GetComponent<UILabel>().text = ((int)(DataManager.instance.getLevelCoins() * t)).ToString();
		if (t >= 1f)
			enabled = false;
	}
}

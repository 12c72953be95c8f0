using UnityEngine;

/// <summary>
/// Enabled at game over on the end-game score label: rolls the label up from 0 to the run's score,
/// then turns itself off so the next game over starts it again.
/// </summary>
public class ScoreAnimation : MonoBehaviour {
	public float duration = 1f;
	float startTime;

	void OnEnable() {
		startTime = Time.time;
	}

	void Update() {
		float t = Mathf.Min((Time.time - startTime) / duration, 1f);
		GetComponent<UILabel>().text = ((int)(DataManager.instance.getScore(false) * t)).ToString();
		if (t >= 1f)
			enabled = false;
	}
}

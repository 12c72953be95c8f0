/*
 * Shows the chaser through approach and hides it through Snooze once Update has counted
 * visibleDuration seconds of active, unpaused play. The gameOver and animation methods only set
 * visibility or play clips.
 */
using UnityEngine;

// The chaser: a stumble brings it into view behind the player; after some seconds of running it falls back.
public class ChaseController : MonoBehaviour {
	public static ChaseController instance;
	public bool bGameOver;
	/// <summary>
	/// Seconds of counted play the chaser stays in view after each approach.
	/// </summary>
	public float visibleDuration = 5f;
	private bool visible;
	private float approachTime;
	private Animation chaseAnimation;

	void Awake() {
		instance = this;
		chaseAnimation = GetComponent< Animation >();
	}

	public void approach() {
		// The timer restarts here, so a second stumble while the chaser is in view gives it the
		// full duration again.
		visible = true;
		approachTime = 0;
	}

	public bool isVisible() {
		return visible;
	}

	public void Snooze() {
		visible = false;
	}

	public void ResetApproachTime() {
		approachTime = 0;
	}

	public void gameOver(GameOverType gameOverType, ObstacleObject obstacle) {
		visible = true;
		chaseAnimation.Play("Catch");
	}

	public void reset() {
		bGameOver = false;
		Snooze();
	}

	public void startGame() {
		chaseAnimation.Play("Idle");
	}

	public void ApplyRunAnimation() {
		chaseAnimation.Play("Run");
	}

	void Update() {
		// Paused or inactive time is not counted. For example, a chaser that appears at 0 s and
		// sits through a 2 s pause leaves at 7 s.
		if (!visible || bGameOver || !GameManager.instance.isGameActive() || GameManager.instance._gamePaused)
			return;
		approachTime += Time.deltaTime;
		if (approachTime >= visibleDuration)
			Snooze();
	}
}

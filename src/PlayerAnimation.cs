/*
 * Plays the character's named clips on the Animation component fetched in Awake, one game event
 * per method.
 */
using UnityEngine;

// Plays the character's clips on its Animation.
public class PlayerAnimation : MonoBehaviour {
	public float runSpeed = 1f;
	private Animation playerAnimation;

	void Awake() {
		playerAnimation = GetComponent< Animation >();
	}

	public void idle() {
		playerAnimation.Play("Idle");
	}

	public void run() {
		playerAnimation.Play("Run");
	}

	public void stumble() {
		playerAnimation.Play("Stumble");
		// PlayQueued starts Run once Stumble finishes, so the character runs on after a stumble.
		playerAnimation.PlayQueued("Run");
	}

	public void PlayBackwardDeath() {
		playerAnimation.Play("BackwardDeath");
		playerAnimation.PlayQueued("HoldOnCatch");
	}

	public void PlayCarCrash() {
		playerAnimation.Play("CarCrash");
	}

	public void DisableBackwardDeath() {
		// Stop halts every clip on the Animation, so it is called only while BackwardDeath plays.
		if (playerAnimation.IsPlaying("BackwardDeath"))
			playerAnimation.Stop();
	}

	public void DisableHoldOnCatch() {
		if (playerAnimation.IsPlaying("HoldOnCatch"))
			playerAnimation.Stop();
	}

	public void setRunSpeed(float speed, float transitionSpeed) {
		runSpeed = speed;
	}
}

using UnityEngine;

public class PlayerAnimation : MonoBehaviour {
	public void PlayBackwardDeath() { }
	public void PlayCarCrash() { }
	public void DisableBackwardDeath() { }
	public void DisableHoldOnCatch() { }
	public void setRunSpeed(float speed, float transitionSpeed) { }
}

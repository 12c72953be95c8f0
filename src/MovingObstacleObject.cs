using UnityEngine;

// An obstacle that drives towards the player while the game is on.
public class MovingObstacleObject : MonoBehaviour {
	public float speed = 5f;

	void Update() {
		if (GameManager.instance.isGameActive() && !GameManager.instance._gamePaused)
			transform.Translate(Vector3.forward * -speed * Time.deltaTime);
	}

	public bool isMoving() {
		return speed > 0;
	}
}

using UnityEngine;

public class MovingObstacleObject : MonoBehaviour {
	public bool isMoving() { return false; }
}

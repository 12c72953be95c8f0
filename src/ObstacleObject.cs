/*
 * Marks a collider as an obstacle; PlayerController passes it to GameManager.obstacleCollision.
 */
using UnityEngine;

public class ObstacleObject : MonoBehaviour {
	public bool isJump;

	public Transform getTransform() { return transform; }
}

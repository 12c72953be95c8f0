/*
 * Exposes itself to other code through a static instance set in Awake.
 */
using UnityEngine;

public class InfiniteObjectManager : MonoBehaviour {
	public static InfiniteObjectManager instance;

	void Awake() {
		instance = this;
	}

	public void init() { }
	public void ResetRoadCurve() { }
}

using UnityEngine;

public class InfiniteObjectManager : MonoBehaviour {
	public static InfiniteObjectManager instance;

	public void init() { }
	public void ResetRoadCurve() { }
}

using UnityEngine;

public class InfiniteObjectGenerator : MonoBehaviour {
	public static InfiniteObjectGenerator instance;

	public void reset() { }
	public void readyFromReset() { }
	public bool showStartupObjects(bool tutorial) { return false; }
	public void spawnObjectRun(bool activateImmediately) { }
	public void startGame() { }
}

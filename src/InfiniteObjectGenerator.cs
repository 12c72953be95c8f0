/*
 * Picks the objects a run begins among and then starts the game from Start: the tutorial set when
 * GameManager asks for the tutorial, the startup set otherwise, and reset hides both.
 */
using UnityEngine;

public class InfiniteObjectGenerator : MonoBehaviour {
	public static InfiniteObjectGenerator instance;
	public GameObject startupObjects;
	public GameObject tutorialObjects;

	void Awake() {
		instance = this;
	}

	void Start() {
		// Runs only when the chosen set is not assigned.
		if (!showStartupObjects(GameManager.instance.showTutorial))
			spawnObjectRun(false);
		GameManager.instance.startGame(false);
	}

	public void reset() {
		startupObjects.SetActive(false);
		tutorialObjects.SetActive(false);
	}

	public void readyFromReset() { }

	// Shows the objects the run starts among; false when there are none to show.
	public bool showStartupObjects(bool tutorial) {
		GameObject objects = tutorial ? tutorialObjects : startupObjects;
		if (objects == null)
			return false;
		objects.SetActive(true);
		return true;
	}

	public void spawnObjectRun(bool activateImmediately) { }
	public void startGame() { }
}

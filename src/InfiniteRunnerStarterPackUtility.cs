using UnityEngine;

public static class InfiniteRunnerStarterPackUtility {
	// Sets the object and every child under it active or inactive.
	public static void ActiveRecursively(this Transform obj, bool active)
	{
		foreach (Transform child in obj) {
			InfiniteRunnerStarterPackUtility.ActiveRecursively(child, active);
		}
		obj.gameObject.SetActive(active);
	}
}

using UnityEngine;

[System.Serializable]
public class DistanceValueList {
	public void init() { }
	public int count() { return 0; }
	public float getValue(float distance) { return 0f; }
}

using UnityEngine;

// Values that change with the distance run: each entry holds from its distance on.
[System.Serializable]
public class DistanceValueList {
	[System.Serializable]
	public class DistanceValue {
		public float distance;
		public float value;
	}

	public DistanceValue[] values = new DistanceValue[0];

	public void init() {
		System.Array.Sort(values, (a, b) => a.distance.CompareTo(b.distance));
	}

	public int count() {
		return values.Length;
	}

	public float getValue(float distance) {
		float value = 0;
		foreach (DistanceValue entry in values) {
			if (entry.distance <= distance)
				value = entry.value;
		}
		return value;
	}
}

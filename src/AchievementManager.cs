using UnityEngine;

public class AchievementManager : MonoBehaviour {
	public static AchievementManager instance;
	public Achievement[] achievements;

	void Awake() {
		instance = this;
		AchievementXMLReader.ReadXML();
	}

	/// <summary>
	/// Marks the achievement with that id complete, once: one already completed is left as it is.
	/// </summary>
	public void AchievementComplete(string id) {
		for (int i = 0; i < achievements.Length; i++) {
			if (achievements[i].GetId() == id && !achievements[i].IsCompleted())
				achievements[i].MarkCompleteStatus(true);
		}
	}
}

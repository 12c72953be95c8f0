using UnityEngine;

public class AchievementManager : MonoBehaviour {
	public static AchievementManager instance;
	public Achievement[] achievements;

	public void AchievementComplete(string id) { }
}

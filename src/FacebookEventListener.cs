using UnityEngine;

public class FacebookEventListener : MonoBehaviour {
	public static bool isLoginFromAchievements;
}

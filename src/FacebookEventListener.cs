using UnityEngine;

/// <summary>
/// Listens to the sign-in SDK's session event. A login asked for from the achievements screen
/// (AchievementsFBYes sets isLoginFromAchievements) goes on to ask for the publish permission the
/// achievements are posted with, and loads the player's profile as the other logins do.
/// </summary>
public class FacebookEventListener : MonoBehaviour {
	public static bool isLoginFromAchievements;

	void OnEnable(){
		FacebookCombo.sessionOpenedEvent += sessionOpenedEvent;
	}

	void OnDisable(){
		FacebookCombo.sessionOpenedEvent -= sessionOpenedEvent;
	}

	void sessionOpenedEvent(){
		if (!isLoginFromAchievements) {
			return;
		}
		isLoginFromAchievements = false;
		if (PlayerPrefs.GetInt ("isPublishPermissionDenied", 0) == 0 && !FacebookCombo.getSessionPermissions ().Contains ("publish_actions")) {
			string[] publishPermissions = {"publish_actions"};
			FacebookCombo.reauthorizeWithPublishPermissions (publishPermissions, FacebookSessionDefaultAudience.Everyone);
		}
		GameManager.instance.GetMe ();
	}
}

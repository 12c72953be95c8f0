using UnityEngine;
using System.Collections;

/// <summary>
/// The in-game lap notification: ShowNotification shows it for a few seconds.
/// </summary>
public class LapPercentage : MonoBehaviour {
	public static LapPercentage instance;
	public GameObject notification;

	void Awake() {
		instance = this;
	}

	public void ShowNotification() {
		StartCoroutine(Notify());
	}

	IEnumerator Notify() {
		notification.SetActive(true);
		yield return new WaitForSeconds(3f);
		notification.SetActive(false);
	}
}

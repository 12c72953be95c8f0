using UnityEngine;

public class LapPercentage : MonoBehaviour {
	public static LapPercentage instance;

	public void ShowNotification() { }
}

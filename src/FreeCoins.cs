/*
 * Each time it is enabled, greys the like button if the saved like flag is 1 and the video button
 * if no ad video is ready; each frame it shows the coin total.
 */
using UnityEngine;

public class FreeCoins : MonoBehaviour {

	public UILabel totalNaans;

	void Start () {
	
	}

	void OnEnable () {

		if (PlayerPrefs.GetInt ("IsFacebookLiked", 0) == 1)
		{
			GUIManager.instance.facebookLikeUsButton.GetComponent<UISprite>().spriteName="button_facebook_disable";
			GUIManager.instance.facebookLikeUsButton.transform.GetChild(0).gameObject.SetActive(false);
		}

		if(AdColonyManager.instance.IsVideoAvailable() == false)
		{
			GUIManager.instance.watchVideoButton.GetComponent<UISprite>().spriteName="button_video_disabled";
		}

	}


	void Update () 
	{
		totalNaans.text = DataManager.instance.GetTotalCoins ().ToString();
	}
}

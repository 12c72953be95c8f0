/*
 * Sends form POSTs with Unity's WWW and routes each reply by the method that sent it. Leaderboard
 * replies go to SocialManager.ParseUserInfo_LB, friends replies to GUIManager.AccessFriendsData
 * and feedback to GameManager.AccessFeedbackData; daily-challenge replies are only logged. Each
 * method copies the dictionary into a WWWForm, starts a coroutine that yields on the request, and
 * acts on the reply only when error is null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

// Class that will handle all the server communication


namespace wwwRequest{
	public class WWWRequest : MonoBehaviour 
	{
		public static string carrierNameGot = "";
		public CARRIER_TYPE carrierType = CARRIER_TYPE.NONE;
		public string SHORT_CODE_1 = "";
		public string SHORT_CODE_2 = "";
		public string SHORT_CODE_3 = "";
		public  static bool isCarrierNameRead = false;
		public UILabel	Popup_Desc;
		// This deals will all the requests sent to the server
		private void Awake()
		{
			// Coroutines started by this component stop if it is destroyed, so keeping it across
			// scene loads lets pending requests finish.
			DontDestroyOnLoad(this);
		}
		public WWW POST_DailyChallenge(string url, Dictionary<string,string> post)
		{
			WWWForm form = new WWWForm();		
			foreach(KeyValuePair<string,string> post_arg in post)
			{
				form.AddField(post_arg.Key, post_arg.Value);
			}
			WWW www = new WWW(url, form);		
			// The WWW is returned at once, while the request is still running; a caller can also
			// yield on it.
			StartCoroutine(WaitForRequest_DailyChallenge(www));		
			Debug.Log("b4 returing www::"+www.isDone);
			return www;
		}
		
		private IEnumerator WaitForRequest_DailyChallenge(WWW www)
		{
			yield return www;
			if (www.error == null)
			{
				Debug.Log("WWW Ok!: " + www.text);				
			} 
			else 
			{
				Debug.Log("WWW Error: "+ www.error);
			}   
		}
		
		public WWW POST(string url, Dictionary<string,string> post,string shortCode =null)
		{ 
			WWWForm form = new WWWForm();		
			foreach(KeyValuePair<string,string> post_arg in post)
			{
				form.AddField(post_arg.Key, post_arg.Value);
			}
			
			WWW www = new WWW(url, form);		
			// The coroutine owns the reply handling; the caller gets the same WWW object and need
			// not parse it.
			StartCoroutine(WaitForRequest(www,shortCode));		
			Debug.Log("b4 returing www::"+www.isDone);
			return www;
		}
		public WWW POST_Friends(string url, Dictionary<string,string> post)
		{ 
			WWWForm form = new WWWForm();		
			foreach(KeyValuePair<string,string> post_arg in post)
			{
				form.AddField(post_arg.Key, post_arg.Value);
			}
			WWW www = new WWW(url, form);		
			StartCoroutine(WaitForRequest_Friends(www));		
			return www;
		}
		
		IEnumerator WaitForRequest_Friends(WWW www)
		{
			
			yield return www;
			// A failed friends request is dropped without a callback or log.
			if (www.error == null)
			{
				GUIManager.instance.AccessFriendsData(www.text);
				
			} 
		}
		
		/// <summary>
		/// Only a successful response is passed to GameManager.AccessFeedbackData. Yielding on the
		/// returned coroutine waits until the reply has been handed over (or the request failed).
		/// </summary>
		public Coroutine POST_Feedback(string url, Dictionary<string,string> post)
		{
			WWWForm form = new WWWForm();
			foreach(KeyValuePair<string,string> post_arg in post)
			{
				form.AddField(post_arg.Key, post_arg.Value);
			}
			return StartCoroutine(WaitForRequest_Feedback(new WWW(url, form)));
		}

		IEnumerator WaitForRequest_Feedback(WWW www)
		{
			yield return www;
			if (www.error == null)
			{
				GameManager.instance.AccessFeedbackData(www.text);
			}
		}
		
		IEnumerator WaitForRequest(WWW www , string shortCode = null)
		{
			yield return www;
			// Only a successful reply is passed to the leaderboard parser; an error is just
			// logged.
			if (www.error == null)
			{
				Debug.Log("WWW Ok!: " + www.text);
				
				// Leaderboard msg pack
				
				SocialManager.instance.ParseUserInfo_LB(www.text);
			} 
			else 
			{
				Debug.Log("WWW Error: "+ www.error);
			}   
		}
	}
}

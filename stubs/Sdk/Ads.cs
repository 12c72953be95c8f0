// Stand-in for the ad and offer-wall plug-in SDKs (AdBuddizBinding, AdColonyManager,
// TapjoyUnity.Tapjoy) and the analytics SDK (GoogleAnalyticsV3): plain. No video is ever
// available; analytics prints its screens and events.
using System;
using UnityEngine;

public static class AdBuddizBinding
{
	public static void ShowAd() { }
}

public class AdColonyManager
{
	public static readonly AdColonyManager instance = new AdColonyManager();
	public bool IsVideoAvailable() { return false; }
	public void ShowAdColonyVideoAd() { Console.WriteLine("[ads] no video available"); }
}

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static bool IsConnected { get; private set; }
		public static void Connect() { IsConnected = Application.online; }
		public static void ShowOffers() { Console.WriteLine("[offers] offer wall shown"); }
	}
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake() { instance = this; }

	public void StartSession() { }

	public void LogScreen(string title) { Debug.Log("[analytics] screen " + title); }

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("[analytics] " + category + " " + action + " " + label + " " + value);
	}
}

// Stand-in for the social sign-in plug-in SDK (FacebookCombo, Facebook, Prime31.HTTPVerb): plain.
// A login makes a local session with a token and the asked permissions, and raises sessionOpenedEvent;
// there is no real account.
// getMe answers the signed-in test user; posts and dialogs are printed. The token names its user
// ("id|name|session"), so the server stand-in can tell who signed in, as the real server asks the
// social network.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FacebookSessionDefaultAudience { None, OnlyMe, Friends, Everyone }

namespace Prime31
{
	public enum HTTPVerb { GET, POST, PUT, DELETE }
}

public class FacebookMeResult
{
	public string id;
	public string name;
}

public static class FacebookCombo
{
	static string token;
	static readonly List<object> permissions = new List<object>();
	public static string userId = "100001";
	public static string userName = "Test Player";
	public static event Action sessionOpenedEvent;

	public static void init() { }

	public static void loginWithReadPermissions(string[] asked)
	{
		token = userId + "|" + userName + "|" + Guid.NewGuid().ToString("N");
		permissions.Clear();
		permissions.AddRange(asked);
		Console.WriteLine("[sign-in] session opened for " + userName + " with " + string.Join(",", asked));
		if (sessionOpenedEvent != null) sessionOpenedEvent();
	}

	public static void reauthorizeWithPublishPermissions(string[] asked, FacebookSessionDefaultAudience audience)
	{
		if (token == null) return;
		foreach (var p in asked) if (!permissions.Contains(p)) permissions.Add(p);
		Console.WriteLine("[sign-in] publish permissions granted: " + string.Join(",", asked));
	}

	public static void logout() { token = null; permissions.Clear(); }
	public static bool isSessionValid() { return token != null; }
	public static List<object> getSessionPermissions() { return new List<object>(permissions); }
	public static string getAccessToken() { return token ?? ""; }

	public static void showDialog(string dialogType, Dictionary<string, string> parameters)
	{
		Console.WriteLine("[sign-in] dialog " + dialogType + ": " + string.Join(", ", parameters));
	}

	public static void showFacebookShareDialog(Dictionary<string, object> parameters)
	{
		Console.WriteLine("[sign-in] share dialog: " + string.Join(", ", parameters));
	}
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();
	public readonly List<string> posted = new List<string>();

	public void getMe(Action<string, FacebookMeResult> completionHandler)
	{
		if (!FacebookCombo.isSessionValid()) completionHandler("no session", null);
		else completionHandler(null, new FacebookMeResult { id = FacebookCombo.userId, name = FacebookCombo.userName });
	}

	public void fetchProfileImageForUserId(string userId, Action<Texture2D> completionHandler)
	{
		completionHandler(new Texture2D(50, 50) { name = userId });
	}

	public void postScore(int score, Action<bool> completionHandler)
	{
		posted.Add("score " + score);
		Console.WriteLine("[sign-in] score posted: " + score);
		if (completionHandler != null) completionHandler(FacebookCombo.isSessionValid());
	}

	public void graphRequest(string graphPath, Prime31.HTTPVerb verb, Dictionary<string, object> parameters)
	{
		posted.Add(verb + " " + graphPath);
		Console.WriteLine("[sign-in] graph " + verb + " " + graphPath + ": " + string.Join(", ", parameters));
	}
}

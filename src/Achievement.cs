/*
 * Holds one achievement's id, name, goal, description and icon, and stores its completion flag in
 * PlayerPrefs under "AchievementId_" plus the id, as "1" or "0". MarkCompleteStatus also posts the
 * achievement to the player's Facebook Graph achievements whenever the session has
 * publish_actions, for either status value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Achievement
{
	private string id;
	private string achievementName;
	private int achievementGoal;
	private string achievementDescription;
	private string icon;

	public Achievement ()
	{
		// The goal stays -1 until SetAchievementGoal is called.
		achievementGoal = -1;
		achievementDescription = null;
	}
	
	public string GetId ()
	{
		return id;
	}
	
	public void SetId (string id1)
	{
		id = id1;
	}
	
	public void SetAchievementGoal (string goal)
	{
		// int.Parse throws on null or non-numeric text, so the goal must be a plain integer
		// string.
		achievementGoal = int.Parse (goal);
	}
	
	public void SetAchievemtnDescription(string des)
	{
		achievementDescription = des;
	}
	
	public string GetAchievementDescription()
	{
		return achievementDescription;
	}
	
	public int GetAchievementGoal ()
	{
		return this.achievementGoal;
	}
	
	public void MarkCompleteStatus (bool status)
	{
		if (FacebookCombo.getSessionPermissions().Contains ("publish_actions")) {
			var fbParams = new Dictionary<string, object> ();
			fbParams ["achievement"] = "http://www.game-studio.example/achievements/" + this.GetId () + ".html";
			Facebook.instance.graphRequest (ProfileManager.instance.facebookId + "/achievements", Prime31.HTTPVerb.POST, fbParams);
		}
		
		PlayerPrefs.SetString ("AchievementId_" + id, status ? "1" : "0");
		PlayerPrefs.Save ();
	}
	
	public bool IsCompleted ()
	{
		// A missing key defaults to "0"; any other stored value counts as completed.
		if (PlayerPrefs.GetString ("AchievementId_" + id, "0") == "0") {
			return false;
		} else {
			return true;
		}			
	}
	
	public void SetName (string name)
	{
		this.achievementName = name;
	}

	public string GetName ()
	{
		return this.achievementName;
	}
	
	public void SetIcon (string name)
	{
		this.icon = name;
	}

	public string GetIcon ()
	{
		return this.icon;
	}
}

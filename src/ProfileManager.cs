/*
 * Fills the profile panel each time it is enabled, reading everything from the DataManager
 * singleton and related managers. It sets the level label, draws the star grid, copies eleven stat
 * values into statsData and pairs them with the label rows in statistics, and sets the sprite for
 * each medal badge whose goal the player's level meets. Awake stores the component in the static
 * instance field so other code can reach it. statsData must already hold at least eleven entries,
 * because indexes 0 to 10 are written directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileManager : MonoBehaviour {

	public static ProfileManager instance;
	public string facebookId;
	public UILabel profileName;
	public UIPanel profilePanel;
	public UILabel currentLevel;
	public UIGrid currentStarGrid;

	// Achievements
	public UISprite BronzeBadge;
	public UISprite SliverBadge;
	public UISprite GoldBadge;
	public UISprite PlatinumBadge;

	public UITexture UserImage;

	public StatsData[] statsData;

	public Statistics[] statistics;

	/// <summary>
	/// Declared here but not read or written by any code in this class.
	/// </summary>
	private static Dictionary<string, int> levelCount;

	[System.Serializable]
	public class Statistics
	{
		public UILabel statDescription;
		public UILabel value;
	}

	/// <summary>
	/// Plain holder for one stat's description and value; the value starts as "0" until SetValue is
	/// called.
	/// </summary>
	public class StatsData
	{
		string statDescription;
		string value = "0";
		public StatsData ()
		{
		}
		
		public void SetDescription (string str)
		{
			statDescription = str;
		}
		
		public void SetValue (string str)
		{
			value = str;
		}
		
		public string GetDescription ()
		{
			return statDescription;
		}
		
		public string GetValue ()
		{
			return value;
		}
	}

	void Awake ()
	{
		instance = this;
	}
	
	void OnEnable ()
	{
		StatsXMLReader.ReadStatsXML ();

		// The shown level is the stored progression level plus one, so a stored 0 displays as 1;
		// for Arabic the number goes before the word rather than after it.
		if (((LanguageSelectionType)DataManager.instance.getLanguage ()).ToString () != "Arabic") {
			currentLevel.text = PopupTexts.instance.LevelNum () + " " + (DataManager.instance.GetProgressionLevel () + 1).ToString ();
		} else {			
			currentLevel.text = (DataManager.instance.GetProgressionLevel () + 1).ToString () + " " + PopupTexts.instance.LevelNum ();
		}
		
		// The star count needed for the current level sets how many star slots are shown, and the
		// earned count sets how many of those are lit.
		int starsRequiredForNextLevel = LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel ();
		int earnedStars = DataManager.instance.GetStarCount ();
		updateStarsGrid (currentStarGrid, starsRequiredForNextLevel, earnedStars);

		statsData [0].SetValue (DataManager.instance.getHighScore ().ToString ());
		statsData [1].SetValue (DataManager.instance.GetTotalCoinsForMission ().ToString ());
		statsData [2].SetValue (DataManager.instance.GetMaxMegaNaansInOneRunCount ().ToString ());
		statsData [3].SetValue (DataManager.instance.GetTotalCoins ().ToString ());
		statsData [4].SetValue (DataManager.instance.GetTotalMegaNaanCollected ().ToString ());
		
		// The int assignment makes this whole-number division by 60, so 150 becomes "2 Min".
		int mins = (DataManager.instance.GetTotalTimePlayerSurvived () / 60);
		statsData [5].SetValue (string.Format ("{0} Min", mins));
		
		statsData [6].SetValue (DataManager.instance.getPlayCount ().ToString ());
		statsData [7].SetValue (DataManager.instance.GetTotalDistanceCovered ().ToString ());
		statsData [8].SetValue (DataManager.instance.GetTotalMissionsCompleted ().ToString ());
		statsData [9].SetValue (DataManager.instance.GetTotalSpentCoins ().ToString ());
		statsData [10].SetValue ((DataManager.instance.GetTotalDistanceCovered () / 10000).ToString ());

		// Only statistics.Length rows are filled, each from the statsData entry with the same
		// index; any statsData entry past that length is never shown.
		for (int i = 0; i < statistics.Length; i++) {
			statistics [i].statDescription.text = Fix3dTextCS.Arabic (statsData [i].GetDescription (), statistics [i].statDescription);
			statistics [i].value.text = statsData [i].GetValue ();
		}

		// Each medal's goal is compared with the displayed level (progression plus one). A badge
		// whose goal is not met keeps whatever sprite it already had, and IDs other than the four
		// medals are ignored.
		for (int i = 0; i < AchievementManager.instance.achievements.Length; i++) {
			string achievementID = AchievementManager.instance.achievements [i].GetId ();
			switch (achievementID) {
			case "Bronze_Medal":				
				if (DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements [i].GetAchievementGoal ()) {
					BronzeBadge.spriteName = AchievementManager.instance.achievements [i].GetIcon ();
				}
				break;
			case "Silver_Medal":
				if (DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements [i].GetAchievementGoal ()) {
					SliverBadge.spriteName = AchievementManager.instance.achievements [i].GetIcon ();
				}
				break;
			case "Gold_Medal":
				if (DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements [i].GetAchievementGoal ()) {
					GoldBadge.spriteName = AchievementManager.instance.achievements [i].GetIcon ();
				}
				break;
			case "Platinum_Medal":
				if (DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements [i].GetAchievementGoal ()) {
					PlatinumBadge.spriteName = AchievementManager.instance.achievements [i].GetIcon ();
				}
				break;
			}
		}
	}
	
	void activateObject (GameObject obj, bool activate)
	{
		InfiniteRunnerStarterPackUtility.ActiveRecursively (obj.transform, activate);
	}

	/// <summary>
	/// Works on two star rows, child 0 and child 1 of the grid, with five star slots in each. Up to
	/// five stars fit in row one and row two is hidden; above five, row one takes the larger half.
	/// For example, 7 gives count 4 and count2 3, and with 5 earned, row one lights all 4 and row
	/// two lights 1.
	/// </summary>
	void updateStarsGrid (UIGrid goGrid, int levelStars, int earnedStars)
	{
		
		// Every slot is reset to empty first, so stars lit by an earlier fill do not stay lit.
		for (int i = 0; i < 5; i++) {
			goGrid.transform.GetChild (0).GetChild (i).GetComponent<UISprite> ().spriteName = "star_empty";
			goGrid.transform.GetChild (1).GetChild (i).GetComponent<UISprite> ().spriteName = "star_empty";
		}
		
		if (levelStars <= 5) {
			activateObject (goGrid.transform.GetChild (1).gameObject, false);
			Transform goTransform = goGrid.transform.GetChild (0);
			for (int i = 0; i < 5; i++) {
				if (i < levelStars) {
					activateObject (goTransform.GetChild (i).gameObject, true);
					if (i < earnedStars) {
						UISprite sprite = goTransform.GetChild (i).GetComponent<UISprite> ();
						sprite.spriteName = "star";	
						if (sprite.GetComponent<Animation> () != null) {
							sprite.GetComponent<Animation> ().Play ();
						}
					}
				} else {
					activateObject (goTransform.GetChild (i).gameObject, false);
				}
			}
			goGrid.transform.GetChild (0).GetComponent<UIGrid> ().Reposition ();
		} else {
			int count = levelStars / 2;
			if (levelStars % 2 == 1)
				count += 1;
			
			int count2 = levelStars - count;
			
			Transform goTransform = goGrid.transform.GetChild (0);
			
			for (int i = 0; i < 5; i++) {
				if (i < count) {
					activateObject (goTransform.GetChild (i).gameObject, true);
					if (i < earnedStars) {
						UISprite sprite = goTransform.GetChild (i).GetComponent<UISprite> ();
						sprite.spriteName = "star";
						if (sprite.GetComponent<Animation> () != null) {
							sprite.GetComponent<Animation> ().Play ();
						}
					}
				} else {
					activateObject (goTransform.GetChild (i).gameObject, false);
				}
			}

			goTransform = goGrid.transform.GetChild (1);
			// Row two may have been hidden by an earlier fill of five or fewer stars.
			activateObject (goTransform.gameObject, true);
			
			// Stars lit in row one are subtracted, so row two only lights the remainder; if this
			// is zero or negative, nothing in row two is lit.
			int earned = earnedStars - count;
			for (int i = 0; i < 5; i++) {
				if (i < count2) {
					if (i < earned) {
						UISprite sprite = goTransform.GetChild (i).GetComponent<UISprite> ();
						sprite.spriteName = "star";
						if (sprite.GetComponent<Animation> () != null) {
							sprite.GetComponent<Animation> ().Play ();
						}
					}
				} else {
					activateObject (goTransform.GetChild (i).gameObject, false);
				}
			}
			
			// Each row grid is repositioned after its children are shown or hidden, and only then
			// the outer grid, so the layout uses the final active set.
			goGrid.transform.GetChild (0).GetComponent<UIGrid> ().Reposition ();
			goGrid.transform.GetChild (1).GetComponent<UIGrid> ().Reposition ();
		}
		goGrid.Reposition ();
	}
}

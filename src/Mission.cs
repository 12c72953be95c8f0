/*
 * Holds one mission's data as set from the missions XML. The completed and started flags are not
 * fields: each is written to and read from PlayerPrefs under a key built from the mission id, as
 * "1" or "0". The displayed description can be rebuilt with a progress number by splitting a
 * template on '#'.
 */
using System;
using UnityEngine;

public class Mission {

	private string id ;
	private string missionName;
	/// <summary>
	/// Stays -1 until SetMissionGoal is called.
	/// </summary>
	private int missionGoal = -1;
	private string missionDescription = null ;
	private string MissionDes_NonConcatinate = null ;
	private int numOfStars = 0 ;
	private MissionDifficulty difficulty = MissionDifficulty.None;
	private string missionConcatDes = null ;
	private string completeMissionDescription;
	private int missionType ;
	private int skipCost ;
	private string iconBaseImage ;
	private string iconImage ;

		public Mission()
	{

	}

		public void SetDifficulty(string diff)
	{ 
		// Matched ignoring case; any other text logs an error and leaves the difficulty as it was,
		// None by default.
		if(diff.ToLower() == "easy")
					difficulty = MissionDifficulty.Easy ;
		else if (diff.ToLower() == "standard")
					difficulty = MissionDifficulty.Standard ;
		else if (diff.ToLower() == "hard")
					difficulty = MissionDifficulty.Hard ;
		else  
		{ 
			Debug.LogError("Wrong difficluty value");
		}

	}

		public MissionDifficulty GetDifficulty ()
	{
				return difficulty ;
		}
	public void SetNumOfStars (string stars)
	{
		// int.Parse throws on text that is not a whole number, as SetMissionGoal does too.
		numOfStars = int.Parse (stars);
	}

		public int GetNumberOfStars()
		{		return numOfStars ;

		}
			public string GetId(){
				return id;
				}
				public void SetId(string  id1 ){
		id = id1;
				}
		public void SetMissionGoal(string goal)
		{
		
		missionGoal = int.Parse(goal);
	
		}

		public void SetMissionConcatDescription (string des)
		{
		missionConcatDes = des ;

		
		}
		public string GetMissionConcatDescription()
		{
				return missionConcatDes ; 
				}
		/// <summary>
		/// All three descriptions start from the same text; UpdateConcatDes later replaces only
		/// completeMissionDescription and builds it from missionDescription.
		/// </summary>
		public void SetMissionDescription (string des)
		{
	                 MissionDes_NonConcatinate = des ;
			missionDescription = des ;
			completeMissionDescription = des ;
		
		}

		public string GetMissioneDescription ()
		{
			return completeMissionDescription ;
		}

		public string GetMissionNotification ()
		{
			return MissionDes_NonConcatinate ;		
		}



		public int GetMissionGoal()
		{
		
		return missionGoal;
		
		}
		/// <summary>
		/// The key uses id, so SetId must come first; with id null, every mission writes to the
		/// same "MissioneId_" key.
		/// </summary>
		public void MarkCompleteStatus (bool  status)
		{
				String stat ;
				if (status == true)
									stat = "1";
						else
									stat = "0" ;
				PlayerPrefs.SetString ("MissioneId_" + id, stat);

		}
		public bool IsCompleted()
		{
				string value;
				// A missing key reads as "0", so a mission never marked counts as not completed,
				// while any stored value other than "0" counts as completed.
				value = PlayerPrefs.GetString ("MissioneId_" + id, "0");
				
				if (value == "0")
						return false ;
				else
						return  true;
				
		}
		/// <summary>
		/// Needs SetMissionConcatDescription first, as Split is called on missionConcatDes.
		/// Example: description "Jump", template " (#/10)", val 4 gives "Jump (4/10)". A negative
		/// val, or a completed mission, shows 0. A template with no '#' or more than one leaves the
		/// description as it was.
		/// </summary>
		public void UpdateConcatDes (int val)
		{
		string[] d1 = missionConcatDes.Split('#');
		if(d1.Length ==2){
											if(val <0 )
			val = 0;
			if(IsCompleted())
			val = 0 ;
			completeMissionDescription = missionDescription + d1[0] + val.ToString() + d1[1] ;
			}
						
		}
		
		// Data added for new missions xml loading //

		public void SetName (string name)
		{
				missionName = name;
				}
		
		public string GetName ( )
	{ 
				return  missionName ;
				
				}
	
		public void SetMissionType (int type)
		{
				missionType = type ;
						
				}
		public int GetMissionType ()
		{
				return missionType ;

				}
		public void SetMissionSkipCost (int cost)
		{
				skipCost = cost ;
				
				}
		public int GetMissionSkipCost ()
		{
				return skipCost ;
				
				}
			
		public void SetIconBaseImage (string baseImage)
		{		
				iconBaseImage = baseImage ;

				}
		public string GetIconBaseImage ( ) 
		{
				return iconBaseImage;

				}
				public void SetIconImage (string iconImage1)
		{
				iconImage = iconImage1 ;
				
				}
		public string GetIconImage (  )
	{
				return iconImage ;

				}
		public void SetMissionStart (bool status)
		{
				String stat ;
				if (status == true)
			stat = "1";
				else
			stat = "0" ;
				
				// A different key prefix from the completion flag, so started and completed are
				// stored apart for the same id.
				PlayerPrefs.SetString ("_Mission_" + id, stat);
				
				}
		public bool GetMissionStatus()
		{
				string value;
				value = PlayerPrefs.GetString ("_Mission_" + id, "0");
				
				if (value == "0")
						return false ;
				else
						return  true;

				
				}


}

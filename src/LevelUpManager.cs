using UnityEngine;

public class LevelUpManager : MonoBehaviour
{
	private const int TOTAL_LEVELS= 100;
	public static LevelUpManager instance;
	public LevelUp[] gameLevels;

	// Use this for initialization
	void Awake ()
	{
		instance = this;
		// instance and the array are set up before the XML read runs.
		gameLevels = new LevelUp[TOTAL_LEVELS];
		MissionXMLReader.ReadLevelUpXML();
	}

	/// <summary>
	/// Progression level indexes gameLevels directly, so it must stay between 0 and 99.
	/// </summary>
	public int GetBonusCoinsForCurrentLevel()
	{
		// Current Level would be progression level + 1

		return gameLevels[DataManager.instance.GetProgressionLevel()].GetBonusCoins();
	}
	public int GetNumberOfStarsRequiredforCurrenLevel()
	{
		// Current Level would be progression level + 1


		return gameLevels[DataManager.instance.GetProgressionLevel()].GetNumberOfStars();
	}


}

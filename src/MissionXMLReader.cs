using UnityEngine;
using System.Xml;

public class MissionXMLReader {

	static XmlDocument Load(string file) {
		TextAsset textAsset = (TextAsset)Resources.Load(file, typeof(TextAsset));
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(textAsset.text);
		return doc;
	}

	/// <summary>
	/// Fills the mission pool from the current language's file. Missions already in the pool are
	/// refilled, not replaced, so the active slots show the new language; their completion and start
	/// state stays in PlayerPrefs by id.
	/// </summary>
	public static void ReadMissionXML() {
		string file = ((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() == "Arabic" ? "GD_Missions_Arabic" : "GD_Missions";
		XmlNodeList nodes = Load(file).GetElementsByTagName("Mission");
		Mission[] missions = MissionManager.instance.missions;
		for (int i = 0; i < nodes.Count; i++) {
			XmlAttributeCollection a = nodes[i].Attributes;
			if (missions[i] == null)
				missions[i] = new Mission();
			missions[i].SetId(a["id"].Value);
			missions[i].SetName(a["name"].Value);
			missions[i].SetMissionDescription(a["description"].Value);
			missions[i].SetMissionConcatDescription(a["concat"].Value);
			missions[i].SetMissionGoal(a["goal"].Value);
			missions[i].SetNumOfStars(a["stars"].Value);
			missions[i].SetDifficulty(a["difficulty"].Value);
			missions[i].SetMissionType(int.Parse(a["type"].Value));
			missions[i].SetMissionSkipCost(int.Parse(a["skipCost"].Value));
			missions[i].SetIconImage(a["icon"].Value);
			missions[i].SetIconBaseImage(a["iconBase"].Value);
		}
	}

	public static void ReadLevelUpXML() {
		XmlNodeList nodes = Load("GD_LevelUps").GetElementsByTagName("Level");
		for (int i = 0; i < nodes.Count; i++) {
			LevelUpManager.instance.gameLevels[i] = new LevelUp();
			LevelUpManager.instance.gameLevels[i].SetNumberOfStars(int.Parse(nodes[i].Attributes["stars"].Value));
			LevelUpManager.instance.gameLevels[i].SetBonusCoins(int.Parse(nodes[i].Attributes["coins"].Value));
		}
	}
}

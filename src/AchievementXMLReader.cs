using UnityEngine;
using System.Xml;

public class AchievementXMLReader {

	/// <summary>
	/// Refills AchievementManager's list from the current language's file, in file order (the medals
	/// run bronze to platinum). Completion lives in PlayerPrefs by id, so a reload keeps it.
	/// </summary>
	public static void ReadXML() {
		string file = ((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() == "Arabic" ? "GD_Achievements_Arabic" : "GD_Achievements";
		TextAsset textAsset = (TextAsset)Resources.Load(file, typeof(TextAsset));
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(textAsset.text);
		XmlNodeList nodes = doc.GetElementsByTagName("Achievement");
		AchievementManager.instance.achievements = new Achievement[nodes.Count];
		for (int i = 0; i < nodes.Count; i++) {
			XmlAttributeCollection a = nodes[i].Attributes;
			Achievement achievement = new Achievement();
			achievement.SetId(a["id"].Value);
			achievement.SetName(a["name"].Value);
			achievement.SetAchievemtnDescription(a["description"].Value);
			achievement.SetAchievementGoal(a["goal"].Value);
			achievement.SetIcon(a["icon"].Value);
			AchievementManager.instance.achievements[i] = achievement;
		}
	}
}

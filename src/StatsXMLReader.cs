/*
 * Loads the stats text resource for the current language and rebuilds
 * ProfileManager.instance.statsData from it; Arabic picks its own file, and any other language
 * uses the English one. ReadStatsXML is static and needs DataManager.instance and
 * ProfileManager.instance to exist. Each Stat element anywhere in the document becomes one entry
 * holding its StatDescription text.
 */
using UnityEngine;
using System.Xml;

public class StatsXMLReader : MonoBehaviour {

    void Start() {

    }

    void Update() {

    }

    public static void ReadStatsXML() {
        TextAsset textAsset;
        string type = ((LanguageSelectionType)DataManager.instance.getLanguage()).ToString();
        switch (type) {
            case "English": textAsset = (TextAsset)Resources.Load("GD_Stats", typeof(TextAsset)); break;
            case "Arabic": textAsset = (TextAsset)Resources.Load("GD_Stats_Arabic", typeof(TextAsset)); break;
            default: textAsset = (TextAsset)Resources.Load("GD_Stats", typeof(TextAsset)); break;
        }
        XmlDocument mCellDoc = new XmlDocument();
        mCellDoc.XmlResolver = null;
        mCellDoc.LoadXml(textAsset.text);
        XmlNodeList nodes = mCellDoc.GetElementsByTagName("Stat");
        // The array is replaced, not extended, so its length equals the number of Stat elements
        // found.
        ProfileManager.instance.statsData = new ProfileManager.StatsData[nodes.Count];
        for (int i = 0; i < nodes.Count; i++) {
            ProfileManager.instance.statsData[i] = new ProfileManager.StatsData();
            XmlNode quest = nodes[i];
            XmlNode Description = quest.SelectSingleNode("StatDescription");
            ProfileManager.instance.statsData[i].SetDescription(Description.InnerText);
        }
    }
}

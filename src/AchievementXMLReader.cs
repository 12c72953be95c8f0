using UnityEngine;
using System.Xml;

public class AchievementXMLReader {
	public static void ReadXML() { }
}

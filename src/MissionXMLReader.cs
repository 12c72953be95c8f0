using UnityEngine;
using System.Xml;

public class MissionXMLReader {
	public static void ReadMissionXML() { }
	public static void ReadLevelUpXML() { }
}

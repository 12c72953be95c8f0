/*
 * At Awake, reads the Localization text resource as XML. Each Localization element adds its ID
 * mapped to its English text and to its Arabic text in two static dictionaries, and isXMLDone is
 * then set.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class LocalizationXML : MonoBehaviour {
    public static bool isXMLDone = false;
    public static Dictionary<string, string> English_Dic = new Dictionary<string, string>();
    public static Dictionary<string, string> Arabic_Dic = new Dictionary<string, string>();
    void ReadXMLData()
    {
        string arabicID,englishID ,refID;
       
        TextAsset XMLFile = (TextAsset)Resources.Load("Localization", typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        // A null resolver keeps the XML reader from loading any external resource the file may
        // refer to.
        doc.XmlResolver = null;
        doc.LoadXml(XMLFile.text);

        XmlNodeList lstCategory = doc.GetElementsByTagName("Localization");

        for (int i = 0; i < lstCategory.Count; i++)
        {
            XmlNode game = lstCategory[i];

            // Each Localization element must have ID, ArabicID and EnglishID children, or
            // SelectSingleNode returns null and reading InnerText throws.
            refID = game.SelectSingleNode("ID").InnerText;
            arabicID = game.SelectSingleNode("ArabicID").InnerText;
            englishID = game.SelectSingleNode("EnglishID").InnerText;


            // The dictionaries are static and Add throws on a repeated ID, whether it is repeated
            // in the file or comes from a second Awake.
            English_Dic.Add(refID, englishID);
            Arabic_Dic.Add(refID, arabicID);

        }

       isXMLDone = true ; 

    }
    void Awake()
    {

        ReadXMLData();



    }
}

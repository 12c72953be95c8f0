using UnityEngine;
using System.Xml;

public class StoreXMLReader  {

	// Use this for initialization

	public StoreXMLReader ()
	{
	}



	//XML File Reading....
	
	public static void ReadIAPXML () {
		
		int i = 0;
		// Loads IAP_Details from Resources; if it is missing, XMLFile is null and loading throws.
		TextAsset XMLFile = (TextAsset)Resources.Load ("IAP_Details", typeof(TextAsset));
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		doc.LoadXml (XMLFile.text);
		
		// Only direct Product children of the root element are read.
		XmlNodeList itemList = doc.DocumentElement.SelectNodes("Product");
		
		
		
		foreach (XmlNode node in itemList){
	
			Debug.Log(node.InnerText);
			Debug.Log(node.Attributes["title"].Value);
			Debug.Log(node.Attributes["id"].Value);
			Debug.Log(node.Attributes["description"].Value);

			// The i-th Product fills StoreData slot i, so that array must hold every product, and
			// each attribute read must be present.
			StoreData.instance.iapData[i].setProductName(node.InnerText);
			StoreData.instance.iapData[i].setProductTitle (node.Attributes["title"].Value);
			StoreData.instance.iapData[i].setProductID ( node.Attributes["id"].Value);
			StoreData.instance.iapData[i].setProductDescription (node.Attributes["description"].Value);
			
			StoreData.instance.iapData[i].setAppleProductID (node.Attributes["appleProductID"].Value);
				StoreData.instance.iapData[i].setGoogleProductID (node.Attributes["googleProductID"].Value);
				StoreData.instance.iapData[i].setAmazonProductID (node.Attributes["amazonProductID"].Value);

			StoreData.instance.iapData[i].setPrice (node.Attributes["price"].Value);

			i++;
			
			

		}
		
	}

	public static void ReadPowerUpXML () {
	}

	public static void ReadCustomizationXML () {
	}
}

/*
 * Fills StoreData from three XML text resources. ReadIAPXML creates the iapData array with one
 * slot per Product element and fills each slot with an IAPData. ReadPowerUpXML and
 * ReadCustomizationXML use the Load helper and write into the powerUpData and customizationData
 * arrays, which must already exist with enough slots. The power-ups also take the stock counts the
 * player holds from DataManager.
 */
using UnityEngine;
using System.Xml;

public class StoreXMLReader  {

	// Use this for initialization

	public StoreXMLReader ()
	{
	}



	//XML File Reading....
	
	public static void ReadIAPXML () {
		
		// Index of the StoreData slot, moving forward with the foreach over the products.
		int i = 0;
		TextAsset XMLFile = (TextAsset)Resources.Load ("IAP_Details", typeof(TextAsset));
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		doc.LoadXml (XMLFile.text);
		
		// Only Product elements that are direct children of the root element are read.
		XmlNodeList itemList = doc.DocumentElement.SelectNodes("Product");
		// The array is replaced, so products read earlier are dropped.
		StoreData.instance.iapData = new IAPData[itemList.Count];
		
		
		foreach (XmlNode node in itemList){
	
			Debug.Log(node.InnerText);
			Debug.Log(node.Attributes["title"].Value);
			Debug.Log(node.Attributes["id"].Value);
			Debug.Log(node.Attributes["description"].Value);

			// The i-th Product fills StoreData slot i; each attribute read must be present.
			StoreData.instance.iapData[i] = new IAPData();
			StoreData.instance.iapData[i].setProductName(node.InnerText);
			StoreData.instance.iapData[i].setProductTitle (node.Attributes["title"].Value);
			StoreData.instance.iapData[i].setProductID ( node.Attributes["id"].Value);
			StoreData.instance.iapData[i].setProductDescription (node.Attributes["description"].Value);
			
			StoreData.instance.iapData[i].setAppleProductID (node.Attributes["appleProductID"].Value);
				StoreData.instance.iapData[i].setGoogleProductID (node.Attributes["googleProductID"].Value);
				StoreData.instance.iapData[i].setAmazonProductID (node.Attributes["amazonProductID"].Value);

			StoreData.instance.iapData[i].setPrice (node.Attributes["price"].Value);
			// A coins attribute that is not a whole number makes int.Parse throw and stops the
			// reading partway.
			StoreData.instance.iapData[i].setCoins (int.Parse (node.Attributes["coins"].Value));

			i++;
			
			

		}
		
	}

	/// <summary>
	/// Loads the named text resource as XML and returns the root's direct child elements that have
	/// the given tag name.
	/// </summary>
	static XmlNodeList Load (string file, string tag) {
		TextAsset XMLFile = (TextAsset)Resources.Load (file, typeof(TextAsset));
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml (XMLFile.text);
		return doc.DocumentElement.SelectNodes(tag);
	}

	// Head start, mega head start and revive, in that order, with the stock the player holds.
	public static void ReadPowerUpXML () {
		XmlNodeList itemList = Load ("PowerUp_Details", "PowerUp");
		// Power-up i takes stock[i], so the file may list at most three power-ups, in the order
		// given above.
		int[] stock = { DataManager.instance.GetHeadStartCount (), DataManager.instance.GetMegaHeadStartCount (), DataManager.instance.GetReviveCount () };
		for (int i = 0; i < itemList.Count; i++) {
			// powerUpData is not created here, so StoreData must already hold an array with at
			// least as many slots as there are entries.
			StoreData.instance.powerUpData[i] = new PowerUpData ();
			StoreData.instance.powerUpData[i].setProductID (itemList[i].Attributes["id"].Value);
			StoreData.instance.powerUpData[i].setProductName (itemList[i].Attributes["name"].Value);
			StoreData.instance.powerUpData[i].setProductDescription (itemList[i].Attributes["description"].Value);
			StoreData.instance.powerUpData[i].setCost (int.Parse (itemList[i].Attributes["cost"].Value));
			StoreData.instance.powerUpData[i].setCurrentStatus (stock[i]);
		}
	}

	public static void ReadCustomizationXML () {
		XmlNodeList itemList = Load ("Customization_Details", "Item");
		for (int i = 0; i < itemList.Count; i++) {
			// Only the price is set; each item gets a new CustomizationData at the index matching
			// its position in the file.
			StoreData.instance.customizationData[i] = new CustomizationData ();
			StoreData.instance.customizationData[i].setPrice (int.Parse (itemList[i].Attributes["price"].Value));
		}
	}
}

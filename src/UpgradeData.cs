/*
 * Builds the upgrade store screen. Awake sizes the item array to the number of display slots,
 * shows the coin total and has UpgradeXMLReader fill the items from an XML resource chosen by
 * language. ShowUpgradeData draws every slot, and UpdateUgradeStatus redraws one slot after its
 * level changes. Each UpgradeDataItem holds per-level cost strings and durations read from XML,
 * but its level lives in DataManager and is read by id. Levels run from 0 to UPGRADE_LEVELS-1
 * (0..5), and an item at the top level has its buy button hidden.
 */
using UnityEngine;
using System;
using System.Xml;
	
public class UpgradeData : MonoBehaviour {
	public static UpgradeData instance;
	
	public UpgradeDataItem[] upgradeDataItem;
	
	[System.Serializable]
	public class UpgradeItemDisplay
	{
		public UILabel Title;
		
		public UILabel Description;
		
		public UILabel Price;
		
		public UIGrid Grid;
		
		public UIButton buyButton;
	}
	
	public UILabel currentCoins;
	
	public UpgradeItemDisplay[] upgradeItemDisplay;
	
	void Awake()
	{
		instance = this;
		// The reader fills this array by index in document order, so display slot i shows the i-th
		// Upgrade node.
		upgradeDataItem = new UpgradeDataItem[upgradeItemDisplay.Length];
		currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
		// Must run after instance is set and the array exists, because the reader writes into
		// UpgradeData.instance.upgradeDataItem.
		UpgradeXMLReader.ReadUpgradesXML();
	}
	
	public void ShowUpgradeData()
	{
		currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
		for(int i=0;i<upgradeItemDisplay.Length;i++)
		{
			upgradeItemDisplay[i].Title.text = Fix3dTextCS.Arabic(upgradeDataItem[i].getProductName(),upgradeItemDisplay[i].Title);
			upgradeItemDisplay[i].Description.text = Fix3dTextCS.Arabic(upgradeDataItem[i].getDescription(),upgradeItemDisplay[i].Description);
				
			// The grid has UPGRADE_LEVELS-1 (5) toggles, and toggle k is on when k is below the
			// level. For example, level 2 turns on toggles 0 and 1.
			for(int k=0;k<UpgradeDataItem.UPGRADE_LEVELS-1;k++)
			{
				UIToggle toggle = upgradeItemDisplay[i].Grid.GetChild(k).GetComponent<UIToggle>();
				
				if(k<upgradeDataItem[i].getUpgradelevel())
				{
					toggle.value = true;
				}else{
					toggle.value = false;
				}
			}
			
			upgradeItemDisplay[i].Price.text = upgradeDataItem[i].getCost();
			
			// At level 5 the item is maxed, so the buy button and all its children are
			// deactivated.
			if(upgradeDataItem[i].getUpgradelevel()>=UpgradeDataItem.UPGRADE_LEVELS-1){
				InfiniteRunnerStarterPackUtility.ActiveRecursively(upgradeItemDisplay[i].buyButton.transform, false);
			}
		}
	}
	
	public void UpdateUgradeStatus(int Index)
	{
		// getUpgradelevel re-reads DataManager, so this is the level after the purchase. It also
		// refreshes the cached level that getCost uses at the end of this method.
		int Currentlvl = upgradeDataItem[Index].getUpgradelevel();
		currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
		Debug.Log("upgradeDataItem [i] "+Index+" level= "+Currentlvl);
		
		for(int i=0;i<UpgradeDataItem.UPGRADE_LEVELS-1;i++)
		{
			UIToggle toggle = upgradeItemDisplay[Index].Grid.GetChild(i).GetComponent<UIToggle>();
			
			if(i<Currentlvl)
			{
				toggle.value = true;
			}else{
				toggle.value = false;
			}
		}
		
		if(Currentlvl>=UpgradeDataItem.UPGRADE_LEVELS-1)
		{
			Debug.Log("buyButton disabled");
			GUIManager.instance.ShowFullyUpgradePopup(true);
			InfiniteRunnerStarterPackUtility.ActiveRecursively(upgradeItemDisplay[Index].buyButton.transform, false);	
			// The display index selects the achievement: 0 is magnet, 1 is double coin, 2 is
			// shield and 3 is speed boost. Each entry in the achievement list whose id matches is
			// completed.
			for(int i=0;i<AchievementManager.instance.achievements.Length;i++)
			{
				string id = AchievementManager.instance.achievements[i].GetId();
				switch (id)
				{
				case "Upgrade_All_Magnet":
					if(Index==0)
					{
						AchievementManager.instance.AchievementComplete(id);
					}
					
					break;
					
				case "Upgrade_All_DoubleCoin":
					if(Index==1)
					{
						AchievementManager.instance.AchievementComplete(id);
					}
					
					break;
				
				case "Upgrade_All_Shield":
					if(Index==2)
					{
						AchievementManager.instance.AchievementComplete(id);
					}
					
					break;
					
				case "Upgrade_All_SpeedBoost":
					if(Index==3)
					{
						AchievementManager.instance.AchievementComplete(id);
					}
					
					break;
				}	
			}	
			
			
		}else{
			
			// The price is refreshed only below the top level. At the top level, getCost would
			// give "-1".
			upgradeItemDisplay[Index].Price.text = upgradeDataItem[Index].getCost();
		}
		GoogleAnalyticsV3.instance.LogEvent("Store", upgradeDataItem[Index].getProductName(), upgradeDataItem[Index].getDescription(), Currentlvl);
	}
}

public class UpgradeDataItem {

	/// <summary>
	/// Six levels, 0 through 5. The cost and duration arrays have one slot per level.
	/// </summary>
	public static int UPGRADE_LEVELS = 6;

	private string id;
	
	private string name;
	
	private string description;
	
	private string[] cost;

	private int[] duration;

	public void setProductName(string pname) {
		name = pname.ToUpper ();
	}


	
	public void setProductID(string productId) {
		id = productId;
	}

	public void setProductDescription(string desc)
	{
		description = desc;
	}

	public void setCost(int index,string pprice) {
		cost[index] = pprice;
	}
	
	public void setDuration(int index,int pduration) {
		duration[index] = pduration;
	}
	
	public string getCost() {

		// The price is for the next level. At level 2 this returns cost[3]; at level 5 there is no
		// next level, so it returns "-1".
		if(currentUpgradeLevel<UPGRADE_LEVELS-1)
		{
			return cost[currentUpgradeLevel+1];
		}

		return "-1";
	}
	
	public string getCost(int index) {
		
		return cost[index];
	}
	
	public string getDescription() {
		return description;
	}
	
	public string getProductName() {
		return name;
	}
	
	public int getDuration() {
		
		// Gives the duration of the current cached level, as last read by getUpgradelevel.
		if(currentUpgradeLevel<UPGRADE_LEVELS)
		{
			return duration[currentUpgradeLevel];
		}
		
		return 0;
	}
		
	public void incrementUpgradeLevel() {

		// The level is stored in DataManager under this item's id and capped at 5, so a call at
		// the cap leaves it unchanged.
		int currentLevel = DataManager.instance.GetUpgradeLevel(id);

		if(currentLevel<UPGRADE_LEVELS-1)
		{
			DataManager.instance.SetUpgradeLevel(id,currentLevel+1);
		}
		Debug.Log("incrementUpgradeLevel "+id+" level "+(currentLevel+1));
	}
	
	/// <summary>
	/// Cached copy of the stored level, read by getCost and getDuration. It is only as fresh as the
	/// last getUpgradelevel call.
	/// </summary>
	int currentUpgradeLevel;

	public int getUpgradelevel() {
		
		return currentUpgradeLevel = DataManager.instance.GetUpgradeLevel(id);
	}
	
	public UpgradeDataItem()
	{
		// One cost and one duration per level, filled later by the XML reader through setCost and
		// setDuration.
		cost = new string[UPGRADE_LEVELS];
		duration = new int[UPGRADE_LEVELS];
		currentUpgradeLevel = DataManager.instance.GetUpgradeLevel(id);
	}
}

public class UpgradeXMLReader
{
	public static void ReadUpgradesXML ()
	{
		// The language enum is turned into its name. Arabic loads the Arabic resource, and any
		// other value loads the English one.
		string selectedLanguage=((LanguageSelectionType)DataManager.instance.getLanguage()).ToString();
		Debug.Log("start ReadXML");
		TextAsset textAsset;
		switch(selectedLanguage)
		{
		case "English":
			textAsset = (TextAsset)Resources.Load("GD_Upgrades", typeof(TextAsset));
			break;
			
		case "Arabic":
			textAsset = (TextAsset)Resources.Load ("GD_Upgrades_Arabic", typeof(TextAsset));
			break;
		default:
			textAsset = (TextAsset)Resources.Load ("GD_Upgrades", typeof(TextAsset));
			break;
		}
		
		int index = 0;
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		// Each Upgrade element becomes one item, in the order the elements appear.
		XmlNodeList itemList = xmlDoc.GetElementsByTagName("Upgrade");
		
		foreach (XmlNode node in itemList)
		{
			
			UpgradeData.instance.upgradeDataItem[index] = new UpgradeDataItem();
			UpgradeData.instance.upgradeDataItem[index].setProductName(node.SelectSingleNode("Name").InnerText);			
			UpgradeData.instance.upgradeDataItem[index].setProductID(node.SelectSingleNode("Id").InnerText);
			UpgradeData.instance.upgradeDataItem[index].setProductDescription(node.SelectSingleNode("Description").InnerText);
			
			XmlNodeList Nodes = node.ChildNodes;
			
			// Cost and duration are read by child position, not by tag. Level i's cost is child
			// 4+3i and its duration is child 5+3i, so level 0 uses children 4 and 5, and level 5
			// uses children 19 and 20. Children 0–3 and every child at 6+3i are not read in this
			// loop.
			for(int i=0;i<UpgradeDataItem.UPGRADE_LEVELS;i++)
			{
				UpgradeData.instance.upgradeDataItem[index].setCost(i,Nodes.Item(4+i*3).InnerText);

				// int.Parse throws if a duration node's text is not an integer.
				UpgradeData.instance.upgradeDataItem[index].setDuration(i,int.Parse(Nodes.Item(5+i*3).InnerText));
			}
			
			index++;
		}
	}
}

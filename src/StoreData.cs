/*
 * Holds the store's data and label references and fills the store screen. Awake registers the
 * singleton and reads the IAP, power-up and customization definitions through StoreXMLReader,
 * allocating the power-up and customization arrays first. It then starts billing with the
 * configured key. OnEnable re-reads the definitions each time the store opens and writes coins,
 * names, descriptions, prices and power-up status into the labels.
 */
using UnityEngine;

public class StoreData : MonoBehaviour 
{
	/// <summary>
	/// Serializable so each row's labels can be assigned in the Inspector.
	/// </summary>
	[System.Serializable]
	public class IAPDisplay
	{
		public UILabel Title;
		public UILabel Description;
		public UILabel Price;
	}
	[System.Serializable]
	public class PowerUpDisplay
	{
		public UILabel Title;
		public UILabel Price;
		public UILabel Status;
		public UILabel YouHave;
	}

	public static StoreData instance;
	public UILabel currentCoins;
	public IAPData[] iapData;
	public UIScrollView clothesScrollView;
	public UILabel clothesPriceLabel;
	public PowerUpData[] powerUpData;
	public CustomizationData[] customizationData;
	public IAPDisplay[] iapDisplay;
	public PowerUpDisplay[] powerUpDisplay;
	public int productIndexForIAP;
	public bool bRenreliaPopUpShowing;
	[HideInInspector]public bool isProductListReceived=false;
	private string AndroidBillingKey = "YOUR_ANDROID_BILLING_PUBLIC_KEY";
	void Awake()
	{
		// Set first because the loop below sizes its arrays from instance.iapData.
		instance = this;
		StoreXMLReader.ReadIAPXML();
		powerUpData = new PowerUpData[3];
		StoreXMLReader.ReadPowerUpXML();

        customizationData = new CustomizationData[24];
		StoreXMLReader.ReadCustomizationXML();

        GoogleIAB.enableLogging(true);

		string[] googleProductIDsParam = new string[instance.iapData.Length];
		string[] appleProductIDsParam = new string[instance.iapData.Length];

		for (int i=0;i<instance.iapData.Length;i++)
		{
            GoogleIAB.enableLogging(true);

			googleProductIDsParam[i] = iapData[i].getAppleProductID();
			appleProductIDsParam[i] = iapData[i].getGoogleProductID();
			Debug.Log("i " + i + "appleIDs " + appleProductIDsParam[i] + "*");

		}
		IAP.init(AndroidBillingKey);
		bRenreliaPopUpShowing = false;
	}

	void Start () 
	{
	}

	void OnEnable()
	{
		StoreXMLReader.ReadPowerUpXML();
		StoreXMLReader.ReadIAPXML();
		StoreXMLReader.ReadCustomizationXML();
		DataManager.instance.ReAssignTotalCoins();
		currentCoins.text = DataManager.instance.GetTotalCoins().ToString();

		// Indexes iapData by the display count, so there must be at least as many IAP entries as
		// display rows; names and descriptions pass through Fix3dTextCS.Arabic before display.
		for(int i = 0; i < iapDisplay.Length; i++)
		{
			iapDisplay[i].Title.GetComponent<Fix3dTextCS>().text = Fix3dTextCS.Arabic(iapData[i].getProductName(),iapDisplay[i].Title);
			(iapDisplay[i].Description).GetComponent<Fix3dTextCS>().text = Fix3dTextCS.Arabic(iapData[i].getDescription(),iapDisplay[i].Description);
			iapDisplay[i].Price.text = iapData[i].getPrice();


		}
		for(int i = 0; i < powerUpDisplay.Length; i++)
		{
			(powerUpDisplay[i].Title).GetComponent<Fix3dTextCS>().text = Fix3dTextCS.Arabic(powerUpData[i].getProductName(),powerUpDisplay[i].Title);
			// For Arabic, the Status and YouHave labels trade contents: Status gets the localized
			// you-have text and YouHave the current status. Without PopupTexts, the localized
			// label keeps its previous text.
			if (((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() != "Arabic")
			{
				powerUpDisplay[i].Price.text = powerUpData[i].getCost().ToString();
				powerUpDisplay[i].Status.text = powerUpData[i].getCurrentStatus().ToString();
				if (PopupTexts.instance != null)
				{
					powerUpDisplay[i].YouHave.text = PopupTexts.instance.YouhaveText();
				}
			} 
			else 
			{
				powerUpDisplay[i].Price.text = powerUpData[i].getCost().ToString();
				
				 if (PopupTexts.instance != null)
				{
					powerUpDisplay[i].Status.text = PopupTexts.instance.YouhaveText();
				}
				powerUpDisplay[i].YouHave.text = powerUpData[i].getCurrentStatus().ToString();
			}

		}
    }

    public void ResetScrollView() {
		SetClothesScrollView();
	}

	public void SetClothesScrollView()
	{
    }
}

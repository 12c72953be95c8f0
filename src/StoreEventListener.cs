/*
 * Handles taps on store and free-coin buttons: OnClick switches on clickType to spend coins on
 * power-ups, start online actions, open or confirm a real-money purchase, or hide panels. A
 * real-money purchase takes two clicks. A coin-pack button stores storeData.productIndexForIAP and
 * opens the confirmation popup; the BuyIAP button then reads that index and starts the BuyProduct
 * coroutine, which calls ConsumeProduct on success. A separate polling path, CheckSMSIAPStatus
 * with result, posts to a backend and parses the JSON reply into the shared key, responseString
 * and responseStatus fields. It retries until an attempt counter reaches its limit. Outcome
 * messages are written into the serialized popup label groups after the popup is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine;
using wwwRequest;

public class StoreEventListener : MonoBehaviour
{
    /// <summary>
    /// Label references for the two-button confirmation popup; storeDialogPopup holds one, and
    /// OnClick writes the product name into its Desc_Txt.
    /// </summary>
    [Serializable]
    public class PopupText
    {
        public UILabel Desc_Txt, Yes_Btn_Txt, No_Btn_Txt;
    }
    /// <summary>
    /// Label references for the one-button result popup; every success, failure and offline message
    /// in this class goes into singleButtonPopup.Desc_Txt.
    /// </summary>
    [Serializable]
    public class OneButtonPopupText
    {
        public UILabel Desc_Txt, Yes_Btn_Txt;
    }

    /// <summary>
    /// Set per button in the Inspector; OnClick switches on it, so one component type serves every
    /// store button.
    /// </summary>
    public StoreEventType clickType;
    bool playSoundEffect = true;
    StoreData storeData;

    public void Awake()
    {
        // Cached once in Awake, so StoreData.instance must already be assigned by then; OnClick
        // and ConsumeProduct read costs, labels and IAP data through this reference.
        storeData = StoreData.instance;
    }

    /// <summary>
    /// Optional; the RealMoney_Panel case hides it and, if it was visible, hands it to GUIManager
    /// as CallBack_Object.
    /// </summary>
    public GameObject UpgradePanel;
	public GameObject DisablePopUp;

    /// <summary>
    /// Counts CheckSMSIAPStatus attempts on this component: the first waits 5 seconds, later ones
    /// 15, and result stops retrying once it reaches 8.
    /// </summary>
    [HideInInspector]
    int SMSBillingCheckCounter = 0;

	public static bool isIAPEventLogEnebled = false;
	
	public PopupText storeDialogPopup;
	public OneButtonPopupText singleButtonPopup;

	/// <summary>
	/// Coroutine started by the BuyIAP click. If the product list has not arrived, it builds
	/// parallel Apple and Google ID arrays from iapData and re-requests product data every half
	/// second. It stops once a callback reports as many products as iapData has entries, and only
	/// then requests the consumable purchase. The purchase callback closes the IAP and loading
	/// panels and shows the one-button popup with a success or failure text; success also credits
	/// the product through ConsumeProduct.
	/// </summary>
	IEnumerator BuyProduct(string productId)
	{
		Debug.Log("StoreData.instance.isProductListReceived:" + StoreData.instance.isProductListReceived);
		if (!StoreData.instance.isProductListReceived)
		{
			IAPData[] iapData = StoreData.instance.iapData;
			string[] appleIDs = new string[iapData.Length];
			string[] androidIDs = new string[iapData.Length];
			for (int i = 0; i < iapData.Length; i++)
			{
				appleIDs[i] = iapData[i].getAppleProductID();
				androidIDs[i] = iapData[i].getGoogleProductID();
			}
			// Each pass issues a new request, so several callbacks can be pending; the first full
			// list sets the flag and the loop ends on its next check. A partial list, e.g. 5 of 6
			// products, never sets it, so polling goes on.
			while (!StoreData.instance.isProductListReceived)
			{
				yield return new WaitForSeconds(0.5f);
				IAP.requestProductData(appleIDs, androidIDs, delegate(List<IAPProduct> productList)
				{
					Debug.Log("Product list received " + productList.Count);
					if (productList.Count == StoreData.instance.iapData.Length)
					{
						StoreData.instance.isProductListReceived = true;
					}
				});
			}
		}
		// ConsumeProduct credits storeData.productIndexForIAP rather than this ID, so that index
		// must stay unchanged while the purchase is pending.
		IAP.purchaseConsumableProduct(productId, delegate(bool didSucceed, string error)
		{
			Debug.Log("purchasing product " + productId + " result: " + didSucceed);
			GUIManager.instance.ShowIAPPopup(false);
			GUIManager.instance.ShowLoadingPanel(false);
			if (!didSucceed)
			{
				GUIManager.instance.ShowFullyUpgradePopup(true);
				singleButtonPopup.Desc_Txt.text = PopupTexts.instance.PurchaseFailed();
				Debug.Log("purchase error: " + error);
				GoogleAnalyticsV3.instance.LogEvent("IAP_" + productId, "PurchaseFailed", string.Empty, 1L);
			}
			else
			{
				GUIManager.instance.ShowFullyUpgradePopup(true);
				singleButtonPopup.Desc_Txt.text = PopupTexts.instance.PurchaseSuccessfull();
				ConsumeProduct();
				GoogleAnalyticsV3.instance.LogEvent("IAP_" + productId, "PurchaseSuccessful", string.Empty, 1L);
			}
		});
	}

    public void OnClick()
    {
        // Read by the sound check at the end; cases that return early skip the button sound.
        bool playSoundEffect = true;

        switch (clickType)
        {
            case StoreEventType.BuyFortumoCoins:
                GameObject.Find("Fortumo").GetComponent<mp.demo.FortumoBilling>().MakePaymentRequest();
                break;
            // The three power-up cases follow one pattern: compare cost with the balance, deduct,
            // record it as spent, add one to the stock, refresh labels, log. powerUpData and
            // powerUpDisplay are indexed 0 for head start, 1 for mega head start, 2 for revive.
            case StoreEventType.BuyMegaHeadStart:
                int MegaHeadStartCost = storeData.powerUpData[1].getCost();
                // Equality is enough, e.g. a balance of 500 buys a 500-coin item and leaves 0;
                // otherwise the buy-more-coins popup opens and nothing is deducted.
                if (DataManager.instance.GetTotalCoins() >= MegaHeadStartCost)
                {
                    DataManager.instance.adjustTotalCoins(-MegaHeadStartCost);
                    // Keeps a lifetime spent total apart from the balance; the spend achievements
                    // below compare against it.
                    DataManager.instance.SpentCoinOnShopping(MegaHeadStartCost);
                    DataManager.instance.UpdateMegaHeadStartCount(1);
                    // Arabic layouts show the count in the YouHave label instead of Status; the
                    // language enum is compared by its name.
                    if (((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() != "Arabic")
                        storeData.powerUpDisplay[1].Status.text = DataManager.instance.GetMegaHeadStartCount().ToString();
                    else storeData.powerUpDisplay[1].YouHave.text = DataManager.instance.GetMegaHeadStartCount().ToString();
                    storeData.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();

                    // Only this case checks spend achievements; both ids compare the lifetime
                    // spent total with their own goal, so one purchase can complete both.
                    for (int i = 0; i < AchievementManager.instance.achievements.Length; i++)
                    {
                        string id = AchievementManager.instance.achievements[i].GetId();

                        switch (id)
                        {
                            case "Spend_Coins_25000":
                                if (DataManager.instance.GetTotalSpentCoins() >= AchievementManager.instance.achievements[i].GetAchievementGoal())
                                    AchievementManager.instance.AchievementComplete(id);
                                break;

                            case "Spend_Coins_50000":
                                if (DataManager.instance.GetTotalSpentCoins() >= AchievementManager.instance.achievements[i].GetAchievementGoal())
                                    AchievementManager.instance.AchievementComplete(id);
                                break;
                        }
                    }

                    GoogleAnalyticsV3.instance.LogEvent("Store", "PowerUps", "BuyMegaHeadStart", MegaHeadStartCost);
                }
                else GUIManager.instance.ShowBuyMoreCoinsPopup();
                break;
            case StoreEventType.BuyHeadStart:
                int HeadStartCost = storeData.powerUpData[0].getCost();
                if (DataManager.instance.GetTotalCoins() >= HeadStartCost)
                {
                    DataManager.instance.adjustTotalCoins(-HeadStartCost);
                    DataManager.instance.SpentCoinOnShopping(HeadStartCost);
                    DataManager.instance.UpdateHeadStartCount(1);
                    if (((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() != "Arabic")
                        storeData.powerUpDisplay[0].Status.text = DataManager.instance.GetHeadStartCount().ToString();
                    else storeData.powerUpDisplay[0].YouHave.text = DataManager.instance.GetHeadStartCount().ToString();
                    storeData.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
                    GoogleAnalyticsV3.instance.LogEvent("Store", "PowerUps", "BuyHeadStart", HeadStartCost);
                }
                else GUIManager.instance.ShowBuyMoreCoinsPopup();
                break;
            case StoreEventType.BuyRevive:
                int ReviveCost = storeData.powerUpData[2].getCost();
                if (DataManager.instance.GetTotalCoins() >= ReviveCost)
                {
                    DataManager.instance.adjustTotalCoins(-ReviveCost);
                    DataManager.instance.SpentCoinOnShopping(ReviveCost);
                    DataManager.instance.UpdateReviveCount(1);
                    if (((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() != "Arabic")
                        storeData.powerUpDisplay[2].Status.text = DataManager.instance.GetReviveCount().ToString();
                    else storeData.powerUpDisplay[2].YouHave.text = DataManager.instance.GetReviveCount().ToString();
                    storeData.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
                    GoogleAnalyticsV3.instance.LogEvent("Store", "PowerUps", "Revive", ReviveCost);
                }
                else GUIManager.instance.ShowBuyMoreCoinsPopup();
                break;
            // Each online action logs the tap first, so offline taps are still counted, then shows
            // the offline popup and returns without the button sound.
            case StoreEventType.VideoAd:
				
                    GoogleAnalyticsV3.instance.LogEvent("FreeCoinsScreen", "VideoAd", string.Empty, 0L);
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        GUIManager.instance.ShowFullyUpgradePopup(true);
                        singleButtonPopup.Desc_Txt.text = PopupTexts.instance.Store_Offline();
                        return;
                    }
                    Debug.Log("ShowAdColonyVideoAd");
                    AdColonyManager.instance.ShowAdColonyVideoAd();
				
                return;
            case StoreEventType.FacebookInvite:
					
                    GoogleAnalyticsV3.instance.LogEvent("FreeCoinsScreen", "FacebookInvite", string.Empty, 0);
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        GUIManager.instance.ShowFullyUpgradePopup(true);
                        singleButtonPopup.Desc_Txt.text = PopupTexts.instance.Store_Offline();
                        return;
                    }
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("app_id", "YOUR_FACEBOOK_APP_ID");
                    parameters.Add("method", "apprequests");
                    parameters.Add("title", "Join Us");
                    parameters.Add("message", "Play with me");
                    FacebookCombo.showDialog("apprequests", parameters);
                return;
            case StoreEventType.FacebookLike:

                    GoogleAnalyticsV3.instance.LogEvent("FreeCoinsScreen", "FacebookLike", string.Empty, 0);
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        GUIManager.instance.ShowFullyUpgradePopup(true);
                        singleButtonPopup.Desc_Txt.text = PopupTexts.instance.Store_Offline();
                        return;
                    }
                    // The PlayerPrefs key makes this a one-time reward: the first tap stores 1,
                    // disables the button sprite and its first child, opens the page and adds 1000
                    // coins; later taps only log.
                    if (PlayerPrefs.GetInt("IsFacebookLiked", 0) == 0)
                    {
                        PlayerPrefs.SetInt("IsFacebookLiked", 1);
                        GUIManager.instance.facebookLikeUsButton.GetComponent<UISprite>().spriteName = "button_facebook_disable";
                        GUIManager.instance.facebookLikeUsButton.transform.GetChild(0).gameObject.SetActive(false);
                        Application.OpenURL("https://www.facebook.com/examplestudiopage");
                        DataManager.instance.adjustTotalCoins(1000);
                    }
                return;
            
            // These coin-pack cases do nothing and return before the sound check.
            case StoreEventType.PopupCoinPack1:

                return;
            case StoreEventType.PopupCoinPack2:

                return;
            case StoreEventType.PopupCoinPack3:

                return;
            
            case StoreEventType.PopupCoinPack4:
                {
					// First step of a real-money purchase: index 3 is stored for the later BuyIAP
					// click and for ConsumeProduct. The product name, passed through
					// Fix3dTextCS.Arabic, then fills the confirmation popup.
					storeData.productIndexForIAP = 3;
					isIAPEventLogEnebled = true;            
                    GUIManager.instance.ShowIAPPopup(true);
                    storeDialogPopup.Desc_Txt.text = Fix3dTextCS.Arabic(storeData.iapData[storeData.productIndexForIAP].getProductName(), storeDialogPopup.Desc_Txt);
                    GoogleAnalyticsV3.instance.LogEvent("Store", "Real Money", "CoinPack4", storeData.iapData[storeData.productIndexForIAP].getCoins());
				}
                break;
            
            case StoreEventType.BuyIAP:
                {

                    // Offline, the IAP and loading panels are closed before the offline text is
                    // shown, so no loading panel is left up.
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        GUIManager.instance.ShowIAPPopup(false);
                        GUIManager.instance.ShowLoadingPanel(false);
                        GUIManager.instance.ShowFullyUpgradePopup(true);
                        singleButtonPopup.Desc_Txt.text = PopupTexts.instance.Store_Offline();
                        return;
					}

                    string itemName = storeData.iapData[storeData.productIndexForIAP].getGoogleProductID();

                    Debug.Log("IAPBILLING");
                    Debug.Log("Buying " + itemName);

                    GUIManager.instance.HideBuyMoreCoinsPopup();
                    GUIManager.instance.ShowLoadingPanel(true);
                    // The loading panel stays up until BuyProduct's purchase callback hides it.
                    StartCoroutine(BuyProduct(itemName));
                }
                break;
            case StoreEventType.None:
                // With no store action, the button hides its parent and everything under it.
                InfiniteRunnerStarterPackUtility.ActiveRecursively(transform.parent, false);
                break;

            case StoreEventType.RealMoney_Panel:
                Debug.Log("StoreEventType.RealMoney_Panel");
                GUIManager.instance.CustomizationPopup(false);
                GUIManager.instance.ShowStoreNaans();
                GUIManager.instance.HideBuyMoreCoinsPopup();
                // The panel is stored as GUIManager's callback object only when it was visible,
                // and it is hidden either way.
                if (UpgradePanel != null)
                {
                    if (UpgradePanel.activeInHierarchy)
                    {
                        GUIManager.instance.CallBack_Object = UpgradePanel;
                    }
                    InfiniteRunnerStarterPackUtility.ActiveRecursively(UpgradePanel.transform, false);
                }
                break;

           
        }
        if (playSoundEffect) AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
    }
	
    /// <summary>
    /// Appends the current UTC time as yyyyMMddhhmmss digits to the product id; hh is the 12-hour
    /// clock, so 2 PM and 2 AM both give 02.
    /// </summary>
    public static string GenerateMessage(string product_id)
    {
        return product_id + DateTime.UtcNow.ToString("yyyyMMddhhmmss");
    }
	
    /// <summary>
    /// Polls the purchase endpoint with dict as form data. The first attempt waits 5 seconds and
    /// later ones wait 15, so eight attempts wait about 5 + 7 × 15 = 110 seconds plus request time.
    /// Both the success and the error branch pass the lowercased body to result, which decides
    /// whether to poll again.
    /// </summary>
    IEnumerator CheckSMSIAPStatus(Dictionary<string, string> dict)
    {
        string url = "http://api.game-backend.example/version101/Purchase";

        SMSBillingCheckCounter++;

        if (SMSBillingCheckCounter == 1) yield return new WaitForSeconds(5f);
        else yield return new WaitForSeconds(15f);

        // Looked up by name on every attempt, so a scene object named WWWRequest with that
        // component in its children must exist.
        WWWRequest request = GameObject.Find("WWWRequest").GetComponentInChildren<WWWRequest>();
        WWW response = request.POST(url, dict, null);

        // Checks once a second and logs progress until the request completes.
        while (!response.isDone)
        {
            Debug.Log("Looping");
            Debug.Log(response.progress.ToString());
            yield return new WaitForSeconds(1.0f);
        }
        if (response.error == null)
        {
            Debug.Log("no error = " + response.text);
            // Lowercasing lets the charged comparison in result match the reply in any casing.
            result(response.text.ToLower(), dict);
        }
        else
        {
            Debug.Log(" error: " + response.error);
            result(response.text.ToLower(), dict);
        }


        yield return response;
    }

    /// <summary>
    /// Parses the reply into the shared fields, then either finishes the purchase or schedules
    /// another poll. A true boolean status, or a message or string status equal to charged, counts
    /// as success and credits the product. Otherwise a new CheckSMSIAPStatus starts while the
    /// counter is below 8, and at 8 the failure popup shows. The closing popup calls at the end run
    /// only when no retry was started, because the retry path returns early.
    /// </summary>
    public void result(string response, Dictionary<string, string> dict)
    {
        Debug.Log("result WWW Ok!: " + response);
        // parseJSONData overwrites responseStatus and responseString only when a matching key
        // appears, so values from an earlier reply carry over when a later reply lacks them.
        JSONObject item = new JSONObject(response);

        parseJSONData(item);

        if (responseStatus || responseString.Equals("charged"))
        {
            StopCoroutine(CheckSMSIAPStatus(dict));
            GUIManager.instance.ShowLoadingPanel(false);
            GUIManager.instance.ShowFullyUpgradePopup(true);
            singleButtonPopup.Desc_Txt.text = PopupTexts.instance.PurchaseSuccessfull();
            Debug.Log("IAP Success ");

            ConsumeProduct();
        }
        else
        {
            StopCoroutine(CheckSMSIAPStatus(dict));
            if (SMSBillingCheckCounter < 8)
            {
                StartCoroutine(CheckSMSIAPStatus(dict));
                return;
            }
            else
            {
                GUIManager.instance.ShowLoadingPanel(false);
                GUIManager.instance.ShowFullyUpgradePopup(true);
                singleButtonPopup.Desc_Txt.text = PopupTexts.instance.PurchaseFailed();
                Debug.Log("IAP Failed ");
            }
        }
		
		

        GUIManager.instance.ShowIAPPopup(false);
		
		GUIManager.instance.Zainpopup(false);
    }

    /// <summary>
    /// Walks the JSON tree depth-first, storing each member name in key so the leaf cases can act
    /// on it. String values under message or status and a boolean status are kept; arrays are not
    /// descended, and numbers and nulls are only logged. For example, {"status":true} sets
    /// responseStatus to true, and {"message":"charged"} sets responseString to charged.
    /// </summary>
    void parseJSONData(JSONObject obj)
    {
        Debug.Log("parseJSONData");
        switch (obj.type)
        {
            case JSONObject.Type.OBJECT:
                for (int i = 0; i < obj.list.Count; i++)
                {
                    key = obj.keys[i];
                    JSONObject j = obj.list[i];
                    parseJSONData(j);
                }
                break;
            case JSONObject.Type.ARRAY:

                break;
            case JSONObject.Type.STRING:
                Debug.Log(key + " = " + obj.str);
                if (key == "message")
                {
                    responseString = obj.str;
                }

                // A string status also lands in responseString, so when a reply has both message
                // and status, the one that comes later in the object wins.
                if (key.Equals("status"))
                {
                    responseString = obj.str;
                }

                break;
            case JSONObject.Type.NUMBER:
                Debug.Log(obj.n);
                break;
            case JSONObject.Type.BOOL:
                if (key.Equals("status"))
                {
                    responseStatus = obj.b;
                }

                Debug.Log(obj.b);
                break;
            case JSONObject.Type.NULL:
                Debug.Log("NULL");
                break;
        }
    }
	
    /// <summary>
    /// Credits the product at storeData.productIndexForIAP. Index 4 turns on the coin doubler
    /// instead of adding coins; any other index adds that pack's coin count and refreshes the coin
    /// label. amount is parsed from the price text only for the log, and a price that is not a
    /// whole number leaves it 0.
    /// </summary>
    public void ConsumeProduct()
    {
        int.TryParse(storeData.iapData[storeData.productIndexForIAP].getPrice(), out amount);
        if (storeData.productIndexForIAP == 4)
        {
            DataManager.instance.SetCoinDoublerActive();
        }
        else
        {
            Debug.Log(amount.ToString());
			DataManager.instance.adjustTotalCoins(storeData.iapData[storeData.productIndexForIAP].getCoins());
            Debug.Log("Store Event BuyCoinPack1 added " + storeData.iapData[storeData.productIndexForIAP].getCoins());
            storeData.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
        }
	}

    /// <summary>
    /// Scratch state shared by parseJSONData and result; key holds the name of the member being
    /// visited during a parse.
    /// </summary>
    string key, responseString;
    bool responseStatus;

    int amount;
}

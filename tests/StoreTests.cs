/*
 * Drives the store screens through Game scripts and checks coins, prices, ownership flags in
 * PlayerPrefs, and popups. Many tests give the game exactly the coins a purchase path needs, so a
 * final balance of 0 shows the full price was charged. Coins and View read the live singletons
 * after each scripted step. Most tests end by asserting that Engine.errors is empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static int Coins { get { return DataManager.instance.GetTotalCoins(); } }
	static StoreViewCustomCharacter View { get { return StoreViewCustomCharacter.instance; } }

	static Game Rich(int coins)
	{
		// The tests choose the top-up to match exactly what they plan to spend.
		var game = new Game();
		DataManager.instance.adjustTotalCoins(coins);
		return game;
	}

	[Theory]
	[InlineData("BuyHeadStart", 0)]
	[InlineData("BuyMegaHeadStart", 1)]
	[InlineData("BuyRevive", 2)]
	public void APowerUpCostsItsCoinsOrOffersMoreCoins(string button, int index)
	{
		var game = new Game();
		game.Run("click Store");
		// Exactly one item's cost is added: the first buy leaves 0 coins and 1 owned, and the
		// second buy can only open the buy-more-coins popup.
		DataManager.instance.adjustTotalCoins(StoreData.instance.powerUpData[index].getCost());
		game.Run("store " + button);
		Assert.Equal(0, Coins);
		Assert.Equal("1", StoreData.instance.powerUpDisplay[index].Status.text);
		Assert.False(GUIManager.instance.buyMoreCoinsPopup.activeSelf);
		game.Run("store " + button);
		Assert.True(GUIManager.instance.buyMoreCoinsPopup.activeSelf);
		Assert.Equal("1", StoreData.instance.powerUpDisplay[index].Status.text);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void UpgradingToTheTopLightsTheTogglesAndCompletesTheAchievementAndTheMission()
	{
		// 15500 covers all five levels: 500 for the first, then the next prices 1000, 2000, 4000
		// and 8000.
		var game = Rich(15500);
		var mission = MissionManager.instance.missions.First(m => m.GetId() == "Upgrade_Magnet");
		// The magnet mission is put in slot 0 and activated so that upgrading can complete it.
		MissionManager.instance.activeMissions[0] = mission;
		MissionManager.instance.ActivateMission(mission);
		game.Run("click Upgrades");
		var row = UpgradeData.instance.upgradeItemDisplay[0];
		string[] next = { "1000", "2000", "4000", "8000" };
		for (int level = 1; level <= 5; level++)
		{
			game.Run("click Upgrade1");
			// The number of lit toggles among the first five grid children must equal the level
			// just bought.
			Assert.Equal(level, Enumerable.Range(0, 5).Count(k => row.Grid.GetChild(k).GetComponent<UIToggle>().value));
			if (level < 5) Assert.Equal(next[level - 1], row.Price.text);
			Assert.Equal(level == 5, GUIManager.instance.fullyUpgradePopup.activeSelf);
		}
		Assert.Equal(0, Coins);
		Assert.False(row.buyButton.gameObject.activeSelf);
		Assert.True(AchievementManager.instance.achievements.First(a => a.GetId() == "Upgrade_All_Magnet").IsCompleted());
		// The shield achievement stays open, so only the magnet row's upgrades count toward it.
		Assert.False(AchievementManager.instance.achievements.First(a => a.GetId() == "Upgrade_All_Shield").IsCompleted());
		Assert.True(mission.IsCompleted());
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(false, 3, "Purchase failed", 0, 1)]
	[InlineData(true, 3, "Purchase successful", 100000, 1)]
	[InlineData(true, 4, "Purchase successful", 0, 2)]
	public void ACoinPackPaysOnlyWhenBillingSucceeds(bool paid, int product, string message, int coins, int coinWorth)
	{
		var game = new Game();
		game.Run("click Store", "click StoreNaans", "store PopupCoinPack4");
		Assert.Contains("[IAPPopup] IAPText=VAULT OF COINS", game.Run("show"));
		StoreData.instance.productIndexForIAP = product;
		// The flag is static, so the finally block resets it for later tests.
		IAP.purchasesSucceedForTests = paid;
		try { game.Run("store BuyIAP"); }
		finally { IAP.purchasesSucceedForTests = false; }
		Assert.False(GUIManager.instance.iapPopup.activeSelf);
		Assert.Contains("[FullyUpgradePopup] PopupText=" + message, game.Run("show"));
		Assert.Equal(coins, Coins);
		DataManager.instance.addToCoins(1);
		// Adding one coin shows the coin's worth. Product 3 pays 100000 coins, while product 4
		// pays no coins and doubles the worth of each coin to 2.
		Assert.Equal(coinWorth, DataManager.instance.getLevelCoins());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FreeCoinsLikeOnceNoVideoAndNoOffersOffline()
	{
		var game = new Game();
		// Liking twice pays 1000 coins only once, and the like button is shown as disabled
		// afterwards.
		game.Run("click Store", "click StoreNaans", "store FacebookLike", "store FacebookLike");
		Assert.Equal(1000, Coins);
		Assert.Equal("button_facebook_disable", GUIManager.instance.facebookLikeUsButton.GetComponent<UISprite>().spriteName);
		Assert.Equal("button_video_disabled", GUIManager.instance.watchVideoButton.GetComponent<UISprite>().spriteName);
		game.Run("offline on", "click TapjoyOffers");
		Assert.Contains("[ErrorPopUpForTapjoy] TapjoyErrorText=No internet connection", game.Run("show"));
		// Offline, a video ad reports the error in the fully-upgrade popup, not in the Tapjoy
		// popup.
		game.Run("click DisablePopup", "store VideoAd");
		Assert.False(GUIManager.instance.ErrorPopUpForTapjoy.activeSelf);
		Assert.Contains("[FullyUpgradePopup] PopupText=No internet connection", game.Run("show"));
		Assert.Empty(Engine.errors);
	}

	static string Tag(GameObject button)
	{
		var tag = button.transform.Find("Tag");
		// Returns the tag label's text, or null while the tag is hidden.
		return tag.gameObject.activeSelf ? tag.Find("TagLabel").GetComponent<UILabel>().text : null;
	}

	[Fact]
	public void PickedClothesShowTagsAndTotalAndBuyNowInsideShopPaysIt()
	{
		var game = Rich(5000);
		// Shirt_13 replaces Shirt_5 and Shoe_2 replaces Shoe_3, so only the last pick in each slot
		// is priced: 2500 + 500 = 3000.
		game.Run("click Store", "click StoreClothes", "tap Shirt_5", "tap Shirt_13", "click ShowShoes", "tap Shoe_3", "tap Shoe_2");
		// The current shoe preference follows the last shoe tapped.
		Assert.Equal("Shoes_Blue_Gray", PlayerPrefs.GetString("CurrentShoestDes"));
		Assert.Equal("2500", Tag(View.shirtsButton));
		Assert.Equal("500", Tag(View.shoesButton));
		Assert.Equal("3000", StoreData.instance.clothesPriceLabel.text);
		Assert.True(View.storeClothPriceBG.activeSelf);
		game.Run("click BuyNowInsideShop");
		Assert.Equal(2000, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("ShirtBought_13"));
		// Only the shirt worn at purchase is marked bought. The shirt that was replaced is not.
		Assert.Equal(0, PlayerPrefs.GetInt("ShirtBought_5"));
		Assert.True(Game.Find("Shoe_2").transform.Find("Tick").gameObject.activeSelf);
		Assert.Null(Tag(View.shirtsButton));
		Assert.False(View.storeClothPriceBG.activeSelf);
		Assert.True(GUIManager.instance.isinClothStore);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheTotalTakesBackTheUnownedPieceReplacedAndOwnedPiecesAddNothing()
	{
		var game = new Game();
		game.Run("click Store", "click StoreClothes", "tap Shirt_5");
		Assert.Equal(750, View.totalcost);
		// Shirt_13 replaces Shirt_5, so its 750 is taken back: the total becomes 2500, not 3250.
		game.Run("tap Shirt_13");
		Assert.Equal(2500, View.totalcost);
		game.Run("click ShowShoes", "tap Shoe_3");
		Assert.Equal(3500, View.totalcost);
		// Owned Shoe_1 takes back Shoe_3's 1000 (3500 to 2500), and owned Shirt_1 takes back
		// Shirt_13's 2500, leaving 0.
		game.Run("tap Shoe_1", "click ShowShirts", "tap Shirt_1");
		Assert.Equal(0, View.totalcost);
		Assert.Null(Tag(View.shirtsButton));
		Assert.False(View.storeClothPriceBG.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData("RemoveAndExit", 1, 0, 1000)]
	[InlineData("BuyNow", 7, 2, 0)]
	public void LeavingWithAnUnboughtOutfitAsksThenBuysOrTakesItOff(string choice, int shirt, int mesh, int coins)
	{
		// Shirt_7 costs the 1000 given, so BuyNow leaves 0 coins, while RemoveAndExit restores
		// shirt 1 and keeps the coins.
		var game = Rich(1000);
		game.Run("click Store", "click StoreClothes", "tap Shirt_7", "click BackFromStore");
		Assert.True(GUIManager.instance.customizationPopUp.activeSelf);
		Assert.True(GUIManager.instance.storePanel.activeSelf);
		game.Run("click " + choice);
		Assert.Equal(shirt, View.GetCurrentAppliedShirt());
		Assert.Equal(coins, Coins);
		Assert.Equal(0, View.totalcost);
		// The applied shirt shows on the mesh given in the test row, which is not numbered like
		// the shirt.
		Assert.True(Game.Find("StoreCharacter(Clone)").transform.Find("Shirt_" + mesh).gameObject.activeSelf);
		Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
		Assert.False(GUIManager.instance.storePanel.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheCarouselShowsPriceOrSelectAndCharacterBuysThenSelects()
	{
		var game = Rich(25000);
		game.Run("click Store", "click StoreSecrectBox", "drag CharacterScrollView Character1");
		var price = Game.Find("CharacterPrice").GetComponent<UILabel>();
		// The price label follows the centred character: it shows the price, then Select once
		// owned, then Selected once chosen.
		Assert.Equal("25000", price.text);
		game.Run("click Character", "drag CharacterScrollView Character1");
		Assert.Equal(0, Coins);
		Assert.Equal("Select", price.text);
		game.Run("click Character", "drag CharacterScrollView Character1");
		Assert.Equal("Selected", price.text);
		Assert.Equal(1, DataManager.instance.getSelectedCharacter());
		Assert.Equal("Character1", Game.Find("Btn_Character").GetComponent<AddCharacterMaterial>().characterMaterial.mainTexture.name);
		game.Run("drag CharacterScrollView Character2", "click Character");
		// Character2 costs 50000 and the balance is 0, so clicking it opens the buy-more-coins
		// popup.
		Assert.Equal("50000", price.text);
		Assert.True(GUIManager.instance.buyMoreCoinsPopup.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void APantIsPricedAddedToTheTotalBoughtAndStillWornInTheRunAfterARestart()
	{
		var game = Rich(1250);
		// Pant_3 replaces Pant_2 and is tagged 750. Shoe_2 adds 500, making 1250, which is exactly
		// the coins given.
		game.Run("click Store", "click StoreClothes", "click ShowPants", "tap Pant_2", "tap Pant_3", "click ShowShoes", "tap Shoe_2");
		Assert.Equal("750", Tag(View.pantsButton));
		Assert.Equal("1250", StoreData.instance.clothesPriceLabel.text);
		game.Run("click BuyNowInsideShop");
		Assert.Equal(0, Coins);
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("PantBought_2"), PlayerPrefs.GetInt("PantBought_3") });
		game = new Game(true);
		game.Run("click PlaceholderTutorial", "wait 6");
		var pant = Game.Find("StoreCharacter(Clone)").transform.Find("Pant_1");
		Assert.True(pant.gameObject.activeSelf);
		// After the restart, the run shows the bought pant on the Pant_1 mesh with the Pant2
		// texture.
		Assert.Equal("Pant2", pant.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheSelectedCharactersLookIsOnAfterARestart()
	{
		var game = Rich(25000);
		game.Run("click Store", "click StoreSecrectBox", "drag CharacterScrollView Character1", "click Character", "drag CharacterScrollView Character1", "click Character");
		// Only the selected character's texture is checked after the restart, so no error check
		// follows.
		new Game(true);
		Assert.Equal("Character1", Game.Find("StoreCharacter(Clone)").GetComponent<Renderer>().material.mainTexture.name);
	}
}

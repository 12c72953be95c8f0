/*
 * Builds the store's objects: a store character prefab with its shirt, pant and shoe materials,
 * and the store panel with pages for power-ups, coin packs and free coins, clothes tiles and a
 * character carousel. It then builds the upgrades panel and the store popups. One Material object
 * is handed both to the store character's renderer and to the character skins button. The method
 * ends by giving every StoreEventListener under ui, hidden ones included, the same two-button and
 * one-button popup texts, so every store button built before that loop shares them.
 */
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		/// <summary>
		/// The store character (StoreViewCustomCharacter), the store panel with its pages (power-ups,
		/// coins with free coins, clothes, characters), the upgrades panel (UpgradeData) and the
		/// store's popups.
		/// </summary>
		static void BuildStore()
		{
			var body = new Material { name = "CharacterBody" };
			var view = Add<StoreViewCustomCharacter>("StoreViewCustomCharacter");
			view.storeCharacter = Engine.Asset(() =>
			{
				var c = Obj("StoreCharacter");
				c.AddComponent<SkinnedMeshRenderer>().material = body;
				Costumed(c);
				return c;
			});
			// The counts match the tiles built below: 13 shirts, 8 pants and 4 shoes. Materials
			// are numbered from 0, so the shirts run from Shirt0 to Shirt12.
			view._Shirtmaterials = Materials("Shirt", 13);
			view._Pantmaterials = Materials("Pant", 8);
			view._Shoematerials = Materials("Shoe", 4);
			Add<mp.demo.FortumoBilling>("Fortumo");

			var store = gui.storePanel = Panel("StorePanel", ui);
			var storeData = store.AddComponent<StoreData>(); // its OnEnable refreshes the store's labels
			storeData.currentCoins = Label("StoreCoins", store.transform);
			foreach (var type in new[] { ClickType.StorePowerUps, ClickType.StoreNaans, ClickType.StoreClothes, ClickType.StoreSecrectBox, ClickType.BackFromStore, ClickType.MainMenuFromStore, ClickType.EndGameFromStore })
				Button(type, store.transform);

			// Power-ups: head start, mega head start, revive.
			var powerUps = gui.storePowerUpsPanel = Panel("StorePowerUps", store.transform, true);
			string[] powerUpNames = { "HeadStart", "MegaHeadStart", "Revive" };
			// The two arrays line up by index: row i gets powerUpNames[i] and the buy event
			// powerUpBuys[i].
			StoreEventType[] powerUpBuys = { StoreEventType.BuyHeadStart, StoreEventType.BuyMegaHeadStart, StoreEventType.BuyRevive };
			storeData.powerUpDisplay = new StoreData.PowerUpDisplay[3];
			for (int i = 0; i < 3; i++)
			{
				var row = Obj(powerUpNames[i], powerUps.transform).transform;
				storeData.powerUpDisplay[i] = new StoreData.PowerUpDisplay
				{
					Title = Text(powerUpNames[i] + "Title", row),
					Price = Label(powerUpNames[i] + "Price", row),
					Status = Label(powerUpNames[i] + "Status", row),
					YouHave = Label(powerUpNames[i] + "YouHave", row),
				};
				StoreButton(powerUpBuys[i], row);
			}

			// Coins: the coin packs, SMS billing, and the free coins.
			var naans = gui.storeNaansPanel = Panel("StoreNaans", store.transform);
			storeData.iapDisplay = new StoreData.IAPDisplay[4];
			for (int i = 0; i < 4; i++)
			{
				var row = Obj("CoinPack" + (i + 1), naans.transform).transform;
				storeData.iapDisplay[i] = new StoreData.IAPDisplay
				{
					Title = Text("CoinPack" + (i + 1) + "Title", row),
					Description = Text("CoinPack" + (i + 1) + "Description", row),
					Price = Label("CoinPack" + (i + 1) + "Price", row),
				};
				// PopupCoinPack1 + i relies on the four coin-pack events being consecutive,
				// matching CoinPack1 to CoinPack4.
				StoreButton(StoreEventType.PopupCoinPack1 + i, row);
			}
			StoreButton(StoreEventType.BuyFortumoCoins, naans.transform);
			var free = Add<FreeCoins>("FreeCoins", naans.transform);
			free.totalNaans = Label("FreeCoinsTotal", free.transform);
			gui.facebookLikeUsButton = StoreButton(StoreEventType.FacebookLike, free.transform).gameObject;
			Label("LikeReward", gui.facebookLikeUsButton.transform, "+1000");
			gui.watchVideoButton = StoreButton(StoreEventType.VideoAd, free.transform).gameObject;
			StoreButton(StoreEventType.FacebookInvite, free.transform);
			Button(ClickType.TapjoyOffers, free.transform);

			// Clothes: the tab buttons (showing the piece picked and its price tag), the tiles, the total.
			var cloths = gui.storeClothsPanel = Panel("StoreCloths", store.transform);
			var tabs = cloths.AddComponent<CharacterCustomization>();
			// Each tab button gets a hidden price tag child from Tagged.
			view.shirtsButton = Tagged(Button(ClickType.ShowShirts, cloths.transform, "ShirtsButton").gameObject);
			view.pantsButton = Tagged(Button(ClickType.ShowPants, cloths.transform, "PantsButton").gameObject);
			view.shoesButton = Tagged(Button(ClickType.ShowShoes, cloths.transform, "ShoesButton").gameObject);
			view.shirtTiles = Add<ShowSelectedShirt>("ShowSelectedShirt", cloths.transform);
			// The pant and shoe tiles are created hidden, so those two tabs start out of view.
			view.pantTiles = Add<ShowSelectedPant>("ShowSelectedPant", cloths.transform, false);
			view.shoeTiles = Add<ShowSelectedShoes>("ShowSelectedShoes", cloths.transform, false);
			tabs.shirtsTab = view.shirtTiles.gameObject;
			tabs.pantsTab = view.pantTiles.gameObject;
			tabs.shoesTab = view.shoeTiles.gameObject;
			// Each shirt reads its type at i - 1. For example, Shirt_4 gets ID 4, colour 3 and
			// type shirtTypes[3] = 1.
			int[] shirtTypes = { 0, 0, 0, 1, 1, 2, 2, 3, 3, 3, 4, 5, 5 };
			for (int i = 1; i <= 13; i++)
			{
				var shirt = Tile("Shirt_" + i, view.shirtTiles.transform).AddComponent<ShirtSelect>();
				shirt.Shirt_ID = (_ShirtID) i;
				shirt.Shirt_Color = (_ShirtColor) (i - 1);
				shirt.Shirt_Type = (_Shirts) shirtTypes[i - 1];
			}
			// For example, Pant_7 gets ID 7, type pantTypes[6] = 3 and colour 6.
			int[] pantTypes = { 0, 0, 1, 1, 2, 2, 3, 4 };
			for (int i = 1; i <= 8; i++)
			{
				var pant = Tile("Pant_" + i, view.pantTiles.transform).AddComponent<PantSelect>();
				pant.Pant_ID = (_PantID) i;
				pant.Pant_Type = pantTypes[i - 1];
				pant.Pant_Color = i - 1;
			}
			// For example, Shoe_2 gets ID 2, colour 1 and the description Shoes_Blue_Gray.
			string[] shoeDes = { "Default_Shoes", "Shoes_Blue_Gray", "Shoes_Yellow_Maroon", "Shoes_Blue_Denim" };
			for (int i = 1; i <= 4; i++)
			{
				var shoe = Tile("Shoe_" + i, view.shoeTiles.transform).AddComponent<ShoeSelect>();
				shoe.shoe_ID = (_ShoeID) i;
				shoe.shoe_Color = (_ShoeColor) (i - 1);
				shoe.shoeDes = shoeDes[i - 1];
			}
			// The shared clothes price tag and its buy button start hidden.
			view.storeClothPriceBG = Obj("ClothPriceBG", cloths.transform, false);
			storeData.clothesPriceLabel = Label("ClothesPrice", view.storeClothPriceBG.transform);
			Button(ClickType.BuyNowInsideShop, view.storeClothPriceBG.transform);

			// Characters: the carousel, the price (or select) of the one in the centre, the buy/select button.
			var secretBox = gui.storeSecretBoxPanel = Panel("StoreSecretBox", store.transform);
			var scroll = Add<UIScrollView>("CharacterScrollView", secretBox.transform);
			var grid = Obj("CharacterGrid", scroll.transform);
			// The carousel has three children, and it starts centred on Character0. Three textures
			// are supplied below, one per child.
			for (int i = 0; i < 3; i++) Obj("Character" + i, grid.transform);
			grid.AddComponent<UICenterOnChild>().centeredObject = grid.transform.GetChild(0).gameObject;
			grid.AddComponent<ScrollViewDelegate>().price = Label("CharacterPrice", secretBox.transform);
			// AddCharacterMaterial sits on the Character button and is given the body material
			// that the store character also uses.
			var skins = view.characterSkins = Button(ClickType.Character, secretBox.transform).gameObject.AddComponent<AddCharacterMaterial>();
			skins.characterMaterial = body;
			skins.characterTextures = new Texture[] { new Texture { name = "Character0" }, new Texture { name = "Character1" }, new Texture { name = "Character2" } };

			// Upgrades: UpgradeData is awake from the start (missions read the levels); its rows are on the panel.
			var upgrades = gui.upgradesPanel = Panel("UpgradesPanel", ui);
			// UpgradeData goes on its own object rather than under the upgrades panel, which is
			// how it stays awake while the panel is hidden.
			var upgradeData = Obj("UpgradeData").AddComponent<UpgradeData>();
			upgradeData.currentCoins = Label("UpgradeCoins", upgrades.transform);
			upgradeData.upgradeItemDisplay = new UpgradeData.UpgradeItemDisplay[4];
			for (int i = 0; i < 4; i++)
			{
				var row = Obj("Upgrade" + (i + 1), upgrades.transform).transform;
				var levels = Add<UIGrid>("Grid", row);
				// The level toggles run from 1 to UPGRADE_LEVELS - 1; with a value of 6, that
				// would be Level1 to Level5.
				for (int k = 1; k < UpgradeDataItem.UPGRADE_LEVELS; k++) Add<UIToggle>("Level" + k, levels.transform);
				// Upgrade1 + i relies on Upgrade1 to Upgrade4 being consecutive click types.
				var buy = Button(ClickType.Upgrade1 + i, row);
				Label("BuyLabel", buy.transform, "Upgrade");
				upgradeData.upgradeItemDisplay[i] = new UpgradeData.UpgradeItemDisplay
				{
					Title = Label("Upgrade" + (i + 1) + "Title", row),
					Description = Label("Upgrade" + (i + 1) + "Description", row),
					// The price is on the buy button, so it goes with the button at the top level.
					Price = Label("Upgrade" + (i + 1) + "Price", buy.transform),
					Grid = levels,
					buyButton = buy.GetComponent<UIButton>(),
				};
			}
			Button(ClickType.RealMoneyPurchase, upgrades.transform);
			Button(ClickType.BackFromUpgrades, upgrades.transform);

			// The popups, over every panel.
			var more = gui.buyMoreCoinsPopup = Panel("BuyMoreCoinsPopup", ui);
			Label("BuyMoreCoinsText", more.transform, "Not enough coins. Get more coins?");
			// The real-money button is given the upgrades panel.
			StoreButton(StoreEventType.RealMoney_Panel, more.transform).UpgradePanel = upgrades;
			Button(ClickType.DisablePopup, more.transform);
			var iap = gui.iapPopup = Panel("IAPPopup", ui);
			// These texts are created once and shared by every listener in the loop at the end.
			var dialog = new StoreEventListener.PopupText
			{
				Desc_Txt = Label("IAPText", iap.transform),
				Yes_Btn_Txt = Label("IAPYes", iap.transform, "Buy"),
				No_Btn_Txt = Label("IAPNo", iap.transform, "Cancel"),
			};
			StoreButton(StoreEventType.BuyIAP, iap.transform);
			Button(ClickType.DisablePopup, iap.transform);
			var single = gui.fullyUpgradePopup = Panel("FullyUpgradePopup", ui);
			var message = new StoreEventListener.OneButtonPopupText
			{
				Desc_Txt = Label("PopupText", single.transform, "Fully upgraded!"),
				Yes_Btn_Txt = Label("PopupOk", single.transform, "OK"),
			};
			Button(ClickType.DisablePopup, single.transform);
			var zain = gui.zainPopup = Panel("ZainPopup", ui);
			Label("ZainText", zain.transform, "Pay by SMS");
			// The SMS popup's button uses StoreEventType.None.
			StoreButton(StoreEventType.None, zain.transform);
			var tapjoyError = gui.ErrorPopUpForTapjoy = Panel("ErrorPopUpForTapjoy", ui);
			// The error text is chosen by LabelID through the Fix3dTextCS component that Text
			// added.
			Text("TapjoyErrorText", tapjoyError.transform).GetComponent<Fix3dTextCS>().LabelID = "Store_Offline";
			Button(ClickType.DisablePopup, tapjoyError.transform);

			// Passing true includes listeners on hidden panels. Listeners created after this loop
			// get neither popup text.
			foreach (var listener in ui.GetComponentsInChildren<StoreEventListener>(true))
			{
				listener.storeDialogPopup = dialog;
				listener.singleButtonPopup = message;
			}
		}

		/// <summary>
		/// Each material gets its own texture with the same name; for example, Materials("Pant", 8)
		/// gives Pant0 to Pant7.
		/// </summary>
		static Material[] Materials(string prefix, int count)
		{
			var materials = new Material[count];
			for (int i = 0; i < count; i++)
				materials[i] = new Material { name = prefix + i, mainTexture = new Texture { name = prefix + i } };
			return materials;
		}

		/// <summary>A label with Fix3dTextCS, which the scripts give their texts through.</summary>
		static UILabel Text(string name, Transform parent)
		{
			var label = Label(name, parent);
			label.gameObject.AddComponent<Fix3dTextCS>();
			return label;
		}

		/// <summary>A tab button with the price tag of the piece picked (hidden until a price shows).</summary>
		static GameObject Tagged(GameObject button)
		{
			var tag = Obj("Tag", button.transform, false);
			tag.AddComponent<UISprite>();
			Label("TagLabel", tag.transform);
			return button;
		}

		/// <summary>A clothes tile: its sprite, the tick (owned) and glow (worn), and a price tag.</summary>
		static GameObject Tile(string name, Transform parent)
		{
			var tile = Obj(name, parent);
			// The sprite name is the lower-cased tile name, so Shirt_1 uses shirt_1.
			tile.AddComponent<UISprite>().spriteName = name.ToLower();
			Obj("Tick", tile.transform, false);
			Obj("Glow", tile.transform, false);
			// The price text sits under a PriceLabel child, next to the hidden Tick and Glow.
			Label("Label", Obj("PriceLabel", tile.transform).transform);
			return tile;
		}
	}
}

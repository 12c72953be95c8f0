/*
 * Turns each tap on a UI button into a game action, using the button's clickType to choose one
 * branch of a large switch in OnClick. A static flag shared by every receiver blocks further
 * clicks for about a second after one is accepted, and each receiver's Update counts that second
 * down. Most branches call singleton managers (GUIManager, GameManager, DataManager,
 * StoreViewCustomCharacter and others) to switch screens, spend or award coins and stars, or open
 * Facebook and Tapjoy flows. Return navigation depends on GUIManager.CallBack_Object: entry
 * buttons store the panel to return to, and GotoSpecificPanel and two inlined copies of its logic
 * read it when the store closes. Popups are tracked through GUIManager.ispopupOn and PopupObject,
 * and many back buttons close the open popup instead of leaving the screen.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TapjoyUnity;

public class GUIClickEventReceiver : MonoBehaviour
{
	/// <summary>
	/// Set per button; it picks the switch case OnClick runs, and any value without a case falls
	/// through to default and only plays the press sound.
	/// </summary>
	public	ClickType	clickType;
	/// <summary>
	/// Per-instance seconds counted while clicks are blocked; each active receiver keeps its own
	/// count, and whichever first passes 1.0 re-enables clicks for all of them.
	/// </summary>
	private	float			timer																				=	0.0f;
	/// <summary>
	/// When true, the next OnClick skips the lockout check and does not start a new lockout;
	/// OnClick clears it on every accepted click, so it lasts for one click only.
	/// </summary>
	private 	bool			ignoreDelay;
	/// <summary>
	/// Static, so one accepted click on any receiver blocks clicks on every receiver until an
	/// Update re-enables it.
	/// </summary>
	static	bool			enableButtonPressDetection									=	true;
	
	
	/// <summary>
	/// Runs every frame on each active receiver. While clicks are blocked, deltaTime builds up the
	/// timer until it passes one second. Receivers on inactive objects get no Update, so the flag
	/// is reset only by an active one.
	/// </summary>
	void Update()
	{
		if(!enableButtonPressDetection)
		{
			timer+=Time.deltaTime;
			//Time lapse of 1 second to enable Button Press detection again.
			if(timer>1.0f)
			{
				// Resetting the timer here as well keeps this receiver from carrying time into the
				// next lockout.
				enableButtonPressDetection						=	true;
				timer														=	0.0f;
			}
					
		}
		else
		{
			// Every receiver starts the next block from zero, not from time left over.
			timer														=	0.0f;
		}
	}
	

	/// <summary>
	/// Returns from the store to the screen saved in CallBack_Object, checking the end-game, pause,
	/// missions and upgrades panels in that order and falling back to the main menu. It always
	/// closes the store panel afterwards. RemoveAndExit and BuyNow repeat this routing inline, so a
	/// change here has to be made there as well.
	/// </summary>
	private void GotoSpecificPanel()
	{
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.endGamePanel)
		{
			
			GUIManager.instance.showGUI(GUIState.EndGame);
		}
		
		
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.pausePanel)
		{
			// Returning to the pause panel resumes only if the player now has enough revives, for
			// example after buying them in the store. Otherwise the revive is marked unused and
			// the run ends with the saved game-over type.
			if(DataManager.instance.GetReviveCount()>=GameManager.instance.ReviveNeedCount)
			{
				GameManager.instance.pauseGame(true,true,false);
				GUIManager.instance.TogglePauseMenu(true);
			}
			else
			{
				GUIManager.instance.isReviveUsed=false;
				GameManager.instance.gameOver_2(GameManager.instance.Revive_GameoverType);
			}
		}
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.missionsPanel)
		{
			
			GUIManager.instance.showGUI(GUIState.Missions);
		}
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.upgradesPanel)
		{
			GUIManager.instance.showGUI(GUIState.Upgrade);
		}
		else
		{
			GUIManager.instance.ToggleMainMenuPanel(true);
		}
		
		GUIManager.instance.ToggleStorePanel(false);
	}
	    
	#region On Button Press
 	/// <summary>
 	/// Entry point for every button; it runs the lockout, then the clickType branch, then the press
 	/// sound. A branch that exits early with return skips the press sound.
 	/// </summary>
 	public void OnClick()
	{
		// Example: a click at t=0 clears the flag, and clicks within roughly the next second
		// return here and do nothing until Update sets the flag again.
		if(!ignoreDelay)
		{
			if(!enableButtonPressDetection)
				return;

			enableButtonPressDetection=false;
		}
		Debug.Log("clickType = "+clickType);
		// Cleared after the lockout decision, so a bypass applies to this single click only.
		ignoreDelay=false;
		bool sndEffect=true;
		// This check runs after the lockout is taken, so a click made while the loading panel is
		// up still blocks clicks for about a second, runs no action and plays no sound.
		if(!GUIManager.instance.loadingPanel.activeInHierarchy)
		{
		switch(clickType)
		{
		case ClickType.CheckInternetAgain:
			GUIManager.instance.StartCoroutineForInternetCheck();
			break;
		case ClickType.WeeklyChallenge:
			GUIManager.instance.ShowWeeklyChallengeScreen();
			break;
		// Without a network the error popup is shown. With a network but no valid Facebook
		// session, the isFromWeeklyChallenge flag is set before the Facebook popup opens, so that
		// GUIManager can tell which screen opened it.
		case ClickType.WeeklyChallengeFacebookPopup:
				if(Application.internetReachability!=NetworkReachability.NotReachable)
				{
					if(FacebookCombo.isSessionValid())
					{
						GUIManager.instance.ShowWeeklyChallengeScreen();
					}
					else
					{
						GUIManager.instance.isFromWeeklyChallenge=true;
						GUIManager.instance.ShowFacebookPopUp();
					}
				}
				else
				{
					GUIManager.instance.ShowErrorPopUp();
				}
			break;
		case ClickType.ShowShirts:
			CharacterCustomization.instance.SetShirtsTabSelected1();
			break;
		case ClickType.ShowPants:
			CharacterCustomization.instance.SetPantsTabSelected1();
			break;
		case ClickType.ShowShoes:
			CharacterCustomization.instance.SetShoesTabSelected1();
			break;
		
		case ClickType.CALRINORIncreditsClicked:
				Application.OpenURL("http://www.studio.example");
				break;
			case ClickType.WelverelInCreditsClicked:
				
				break;
			case ClickType.StartGame:
				break;
			case ClickType.PlaceholderTutorial:
				// Only acts when the main menu panel is currently shown; the main menu is hidden
				// before Go starts play.
				if(GUIManager.instance.mainMenuPanel.activeSelf)
				{
					GUIManager.instance.ToggleMainMenuPanel(false);
					GameManager.instance.Go(false);
				
				}
				break;
			case ClickType.Store:
				// Tapjoy is connected lazily on the first store visit. CallBack_Object is set to
				// the main menu, so the store's back path later returns there.
				if(!Tapjoy.IsConnected)
					Tapjoy.Connect();
				GUIManager.bStoreFromEndGameScreen=false;
				GUIManager.instance.showGUI(GUIState.Store);
				GUIManager.instance.CallBack_Object=GUIManager.instance.mainMenuPanel;
				break;
			case ClickType.StoreFromEndGameScreen:
				// The static flag and the end-game callback together make closing the store go
				// back to the end-game screen.
				GUIManager.bStoreFromEndGameScreen=true;
				GUIManager.instance.showGUI(GUIState.Store);
				GUIManager.instance.CallBack_Object=GUIManager.instance.endGamePanel;
				break;
			case ClickType.Stats:
				GUIManager.instance.ShowProfile();
				break;
			case ClickType.EndGame:
				GUIManager.instance.showGUI(GUIState.EndGame);
				break;
			case ClickType.Restart:
				GameManager.instance.restartGame(true);
				break;
			// MainMenu and MainMenuRestart differ only in the flag passed to backToMainMenu. Both
			// hide the main-menu confirmation popup hierarchy afterwards.
			case ClickType.MainMenu:
				GameManager.instance.backToMainMenu(false);
				// The back sound depends on the SFX setting, but the press sound at the end of
				// OnClick is played without that check, so this branch can play both sounds.
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.MainMenuPopUp.transform,false);
				break;
			case ClickType.MainMenuRestart:
				GameManager.instance.backToMainMenu(true);

				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.MainMenuPopUp.transform,false);
				break;
			case ClickType.Pause:
				// With a popup open, Pause closes the popup instead of pausing. Resume,
				// BackFromUpgrades, BackFromMissions and QuitMenuPopUp use the same close-popup
				// pattern.
				if(!GUIManager.ispopupOn)
				{
					GameManager.instance.pauseGame(true,true,false);
					GUIManager.instance.TogglePauseMenu(true);
				}
				else
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					GUIManager.ispopupOn=false;
				}
				break;
			case ClickType.Resume:
				// All three countdown objects are hidden before anything else, so a countdown left
				// running by an earlier resume cannot stay on screen.
				GameManager.instance.countdown1.SetActive(false);
				GameManager.instance.countdown2.SetActive(false);
				GameManager.instance.countdown3.SetActive(false);
				if(!GUIManager.ispopupOn)
				{
					// isReviveUsed is set by ReviveYes. When it is set, Resume reopens the revive
					// panel instead of unpausing, so the player returns to the revive choice after
					// buying revives.
					if(!GUIManager.instance.isReviveUsed)
					{
						Debug.Log("111111");
					GUIManager.instance.TogglePauseMenu(false);
					GameManager.instance.pauseGame(false,true,true);
					}
					else
					{
						Debug.Log("222222");
						GameManager.instance.RevivePanel_Show();
					}
				}
				else
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					GUIManager.ispopupOn=false;
				}
				break;
			case ClickType.Revive:
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.revivePanel.transform,false);
				// With enough revives the revive starts right away. Otherwise the game is paused,
				// the pause panel is saved as CallBack_Object, and the revive popup is shown, so
				// closing the store later goes through the pause-panel check in GotoSpecificPanel.
				if(DataManager.instance.GetReviveCount()>=GameManager.instance.ReviveNeedCount)
				{
					GameManager.instance.ActivateRevive();
				}
				else
				{
					GameManager.instance.isReviveActive=false;
					GameManager.instance.pauseGame(true,true,false);
					GUIManager.instance.CallBack_Object=GUIManager.instance.pausePanel;
					GUIManager.instance.ShowRevivePopUp();
				}
				break;
			case ClickType.ReviveYes:
				Debug.Log("ReviveYes:");
				// Set before the coin store opens, so a later Resume shows the revive panel again.
				GUIManager.instance.isReviveUsed=true;
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
				GUIManager.ispopupOn=false;
				GUIManager.instance.ShowStoreNaans_Revive();
				break;
			case ClickType.ToggleTutorial:
				if(GameManager.instance.showTutorial)
				{
					GameManager.instance.toggleTutorial(false);
				}
				else
				{
					GameManager.instance.toggleTutorial(true);
				}
				break;
			case ClickType.Missions:
				GUIManager.instance.showGUI(GUIState.Missions);
				break;
			case ClickType.MainMenuFromStore:
				GameManager.instance.showStore(false);
				GUIManager.instance.removeStoreItemPreview();
				
				GameManager.instance.backToMainMenu(false);
				
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				
				
				break;
			case ClickType.EndGameFromStore:
				GameManager.instance.showStore(false);
				GUIManager.instance.removeStoreItemPreview();
				GUIManager.instance.showGUI(GUIState.EndGame);
				
				
				break;
			case ClickType.ActivateMegaHeadStart:
				// A head start is used only when at least one is owned. The count drops by one,
				// and both head-start buttons are hidden after either one is used.
				if(DataManager.instance.GetMegaHeadStartCount()>0)
				{
					
					GameManager.instance.activatePowerUp(PowerUpTypes.MegaHeadStart,true);
					DataManager.instance.UpdateMegaHeadStartCount(-1);
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.inGameRightPanel_MegaHeadStart.transform,false);
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.inGameRightPanel_HeadStart.transform,false);
				}
				break;
			case ClickType.ActivateHeadStart:
				if(DataManager.instance.GetHeadStartCount()>0)
				{
					GameManager.instance.activatePowerUp(PowerUpTypes.HeadStart,true);
					DataManager.instance.UpdateHeadStartCount(-1);
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.inGameRightPanel_MegaHeadStart.transform,false);
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.inGameRightPanel_HeadStart.transform,false);
				}
				break; 

			case ClickType.Settings:
			GUIManager.instance.showGUI(GUIState.Settings);
				break;
			case  ClickType.BackFromSettings:
				GUIManager.instance.hideSettings();
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				// Leaving settings goes to the main menu when no run is active; during a run it
				// reopens the pause menu instead.
				if(!GameManager.instance.isGameActive())
				{
					GameManager.instance.backToMainMenu(false);
				}
				else
				{
					GameManager.instance.pauseGame(true,true,false);
					GUIManager.instance.TogglePauseMenu(true);
				}
				break;	
			case ClickType.MainMemuLeft:
				GUIManager.instance.showMainMenuLeftPanel();
				break;
			case ClickType.Achievements:
				GUIManager.instance.ShowAchiements();
				break;
			case ClickType.AchievementsFBYes:
				// With a valid session and no stored refusal (isPublishPermissionDenied is 0),
				// publish permission is requested only if the session lacks it. Without a session,
				// a read-permission login starts. The achievements screen is shown in every case,
				// without waiting for either request.
				FacebookEventListener.isLoginFromAchievements=true;
				if(FacebookCombo.isSessionValid())
				{
					if(PlayerPrefs.GetInt("isPublishPermissionDenied",0)==0)
					if(!FacebookCombo.getSessionPermissions().Contains("publish_actions"))
					{
						string[] publishPermissions	=	{"publish_actions"};
						FacebookCombo.reauthorizeWithPublishPermissions(publishPermissions,FacebookSessionDefaultAudience.Everyone);
						
				
					}
				}
				else
				{
					
					string[] permissions={"email","user_friends","user_birthday"};
					FacebookCombo.loginWithReadPermissions(permissions);
				}
					GUIManager.instance.ShowAchiements();
				break;
			case ClickType.Leaderboards:
				// Clears the weekly-challenge origin and marks the leaderboard origin before the
				// Facebook popup opens.
				GUIManager.instance.isFromWeeklyChallenge=false;
				GUIManager.instance.leaderBoardFromGame=true;
				GUIManager.instance.ShowFacebookPopUp();
				break;
			case ClickType.ShowLeaderboard:
				// PopupObject is null-checked here because it may not have been assigned yet.
				// Several other branches use it without a check and rely on ispopupOn being true
				// first.
				if(GUIManager.PopupObject!=null)
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					
				}
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.ErrorPopUpForTapjoy.transform,false);
							
				GUIManager.instance.showFacebookLoginScreen();
				break;
			case ClickType.BackFromMainMenuLeft:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				GUIManager.instance.hideMainMenuLeftPanel();
				GameManager.instance.backToMainMenu(false);
				break;
				
			
			case ClickType.BackFromStore:
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.ErrorPopUpForTapjoy.transform,false);
				
				// The applied pant, shirt and shoe indices are read here and used to build keys
				// such as "PantBought_3". These three locals belong to the whole switch block,
				// which is why BuyNowInsideShop and BuyNow assign them again rather than declare
				// them.
				int currentPant	=	StoreViewCustomCharacter.instance.GetCurrentAppliedPant();
				int currentShirt=	StoreViewCustomCharacter.instance.GetCurrentAppliedShirt();
				int	currentShoes=	StoreViewCustomCharacter.instance.GetCurrentAppliedShoes();
				Debug.Log("BackFromStore:");
				if(!GUIManager.ispopupOn)
				{
					Debug.Log("BackFromStore:1");
					// Set by a failed BuyNow or BuyNowInsideShop. Backing out of the coin store
					// then reopens the clothes store, and the flag is cleared so this happens
					// once.
					if(GUIManager.instance.shouldGetBackToClothsStore)
					{
						Debug.Log("GUIManager.instance.shouldGetBackToClothsStore:"+GUIManager.instance.shouldGetBackToClothsStore);
						Debug.Log("BackFromStore:2");
						GUIManager.instance.ShowStoreCloths();
						GUIManager.instance.shouldGetBackToClothsStore=false;
						
					}
					else
					if(GUIManager.instance.isinClothStore)
					{
						Debug.Log("BackFromStore:3");
						Debug.Log("1:"+PlayerPrefs.GetInt("PantBought_"+currentPant,0));
						Debug.Log("2:"+PlayerPrefs.GetInt("ShirtBought_"+currentShirt,0));
						Debug.Log("3:"+PlayerPrefs.GetInt("ShoesBought_"+currentShoes,0));
						// Each item counts as owned only when its PlayerPrefs flag is 1. If all
						// three applied items are owned, the store closes through
						// GotoSpecificPanel, and the return skips the press sound. Otherwise the
						// customization popup asks what to do with the unpaid items.
						if(PlayerPrefs.GetInt("PantBought_"+currentPant,0)==1 &&PlayerPrefs.GetInt("ShirtBought_"+currentShirt,0)==1 &&PlayerPrefs.GetInt("ShoesBought_"+currentShoes,0)==1  )
						{
							Debug.Log("BackFromStore:4");
							GotoSpecificPanel();
							return;
							
						}
						
							GUIManager.instance.CustomizationPopup(true);
						
						
					}
					else
					{
						Debug.Log("BackFromStore:5");
						// Outside the clothes store, any previewed costume is replaced by the
						// original one before returning.
						StoreViewCustomCharacter.instance.SetOriginalCostume();
						if(DataManager.instance.getSFXState())
	 					{
	 		 				AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 					}
						GotoSpecificPanel();
					}
				}
				else
				{
					Debug.Log("BackFromStore:6");
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					GUIManager.ispopupOn=false;
				}
				break;
			case ClickType.StoreClothes:
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.ErrorPopUpForTapjoy.transform,false);
				GUIManager.instance.ShowStoreCloths();
				break;
			case ClickType.StoreSecrectBox:
				GUIManager.instance.ShowStoreSecretBox();
				break;
			case ClickType.StoreNaans:
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.ErrorPopUpForTapjoy.transform,false);
				GUIManager.instance.ShowStoreNaans();
				break;
			case  ClickType.TapjoyOffers:
				// The click is logged to analytics before the reachability check, so it is counted
				// even when offers cannot be shown.
				GoogleAnalyticsV3.instance.LogEvent("TapjoyClickedInShop","Success",string.Empty,0);
				Debug.Log("TapjoyOffers:"+Application.internetReachability);
				if(Application.internetReachability!=NetworkReachability.NotReachable)
				{
					Tapjoy.ShowOffers();
				}
				else
				{
					GUIManager.instance.ShowErrorPopUpForTapjoy();
				}
				break;
			case  ClickType.TapjoyOffersFromMainMenu:
				GoogleAnalyticsV3.instance.LogEvent("TapjoyClickedInMainMenu","Success",string.Empty,0);
				if(!Tapjoy.IsConnected)
					Tapjoy.Connect();
				// Only with a network does this open Tapjoy offers and the store, with the main
				// menu saved as the return panel. Otherwise only the generic error popup appears.
				if(Application.internetReachability!=NetworkReachability.NotReachable)
				{
					Tapjoy.ShowOffers();
					GUIManager.bStoreFromEndGameScreen=false;
					GUIManager.instance.showGUI(GUIState.Store);
					GUIManager.instance.CallBack_Object=GUIManager.instance.mainMenuPanel;
				}
				else
				{
					GUIManager.instance.ShowErrorPopUp();
				}
				break;
			case ClickType.StorePowerUps:
				// StoreClothes, StoreNaans, StorePowerUps, BackFromStore, ShowLeaderboard and
				// DisablePopup all hide the Tapjoy error popup, so it does not stay up when the
				// store view changes.
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.ErrorPopUpForTapjoy.transform,false);
				GUIManager.instance.ShowStorePowerUps();
				break;
			case ClickType.Credits:
			GUIManager.instance.showCreditsPanel();
				break;
			case ClickType.BackFromCredits:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				GUIManager.instance.showGUI(GUIState.Settings);
				break;
			case ClickType.Upgrades:
				GUIManager.instance.showGUI(GUIState.Upgrade);
				break;
			case ClickType.BackFromUpgrades:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				if(!GUIManager.ispopupOn)
				{
					GUIManager.instance.hideUpgradesScreen();
				}
				else
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					GUIManager.ispopupOn=false;
				}
				break;
			case ClickType.BackFromLeaderboard:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				GUIManager.instance.HideLeaderboard();
				break;
			case ClickType.BackFromWeeklyChallenge:
				Debug.Log("BackFromWeeklyChallenge");
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				GUIManager.instance.HideWeeklyChallengeScreen();
				break;
			case ClickType.BackFromAchievements:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				GUIManager.instance.HideAchievements();
				
				break;
			case ClickType.BackFromMissions:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				if(!GUIManager.ispopupOn)
				{
					GUIManager.instance.HideMissions();
				}
				else
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					GUIManager.ispopupOn=false;
				}
				break;
			case ClickType.BackFromProfile:
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				GUIManager.instance.HideStats();
				break;
				case ClickType.Character:
					
				// A cost of -1 selects the highlighted character and applies its material without
				// any payment. Otherwise the coins are checked, and a successful purchase deducts
				// the cost and records the purchase but does not select the character.
				int currentCharacter							=	DataManager.instance.GetHighLightedCharacter();
				int characterCost							=	DataManager.instance.getCharacterCost(currentCharacter);
				if(DataManager.instance.getCharacterCost(currentCharacter)==-1)
				{
							DataManager.instance.setSelectedCharacter(currentCharacter);
							GetComponent<AddCharacterMaterial>().SetCharacterMaterial(currentCharacter);
						
				
				}
				else if(DataManager.instance.GetTotalCoins()<characterCost)
				{
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				else
				{
		
					DataManager.instance.adjustTotalCoins(-characterCost);
					DataManager.instance.purchaseCharacter(currentCharacter);
		
					// The store's coin label is refreshed by hand after every coin change in this
					// switch, because nothing else here updates it.
					StoreData.instance.currentCoins.text			=	DataManager.instance.GetTotalCoins().ToString();
				}
				
				break;
			case ClickType.MissionCompletionNextButton:
				// Badges are checked against progression level plus one, at 25, 50, 75 and 100,
				// and the else-chain awards at most one badge per click. Example: at level 60 with
				// no badges, this click awards Bronze (61 ≥ 25) and shows the badge screen. Silver
				// waits for a later mission-completion click. A badge click skips GetNextMissions
				// and the rate check; BadgeUnlockNext then makes the level-up or end-game choice.
				if(DataManager.instance.GetProgressionLevel()+1>=25 && !DataManager.instance.GetBronzebadge())
				{
					GUIManager.instance.showGUI(GUIState.BadgeUnlock);
					DataManager.instance.SetBronzeBadge(true);
					AchievementManager.instance.AchievementComplete("Bronze_Medal");
				}
					else
					if(DataManager.instance.GetProgressionLevel()+1>=50 && !DataManager.instance.GetSilverbadge())
					{
						GUIManager.instance.showGUI(GUIState.BadgeUnlock);
						DataManager.instance.SetSilverBadge(true);
						AchievementManager.instance.AchievementComplete("Silver_Medal");
					}
					else
					if(DataManager.instance.GetProgressionLevel()+1>=75 && !DataManager.instance.GetGoldbadge())
					{
						GUIManager.instance.showGUI(GUIState.BadgeUnlock);
						DataManager.instance.SetGoldBadge(true);
						AchievementManager.instance.AchievementComplete("Gold_Medal");
					}
					else
					if(DataManager.instance.GetProgressionLevel()+1>=100 && !DataManager.instance.GetPlatinumbadge())
					{
						GUIManager.instance.showGUI(GUIState.BadgeUnlock);
						DataManager.instance.SetPlatinumBadge(true);
						AchievementManager.instance.AchievementComplete("Platinum_Medal");
						
					}
					else
				{
				MissionManager.instance.GetNextMissions();
				// Example: at progression level 10, if the rate panel status is still false, the
				// rate popup opens and is registered as the current popup. The LevelUp or EndGame
				// screen below still opens in the same click.
				if(DataManager.instance.GetProgressionLevel()%5==0 && !DataManager.instance.GetRatePanelStatus())
				{
					GUIManager.instance.ShowRateusPopup(true);
					GUIManager.ispopupOn=true;
					GUIManager.PopupObject=GUIManager.instance.RateusPanel;
				}
				// LevelUp opens when the stored stars reach the number needed for the current
				// level; otherwise the end-game screen opens. BadgeUnlockNext, RateUs and
				// NeverRate make the same choice.
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())
					{
						GUIManager.instance.showGUI(GUIState.LevelUp);
					}
					else
					{
						GUIManager.instance.showGUI(GUIState.EndGame);
						break;
					}
						
				}
				
				break;
			case ClickType.BadgeUnlockNext:
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())
					{
						GUIManager.instance.showGUI(GUIState.LevelUp);
					}
					else
					{
						GUIManager.instance.showGUI(GUIState.EndGame);
						break;
					}
				break;
			
			case ClickType.LevelUpCollect:
				// Stars are spent and the bonus coins are read before IncrementProgressionLevel.
				// The check is then repeated once, which can add a second level without a second
				// bonus. Example: with 7 stars and 3 needed, 4 stars are left after the first
				// level. If the next level then needs 4, a second level is gained and 0 stars
				// remain. A third level never happens in one click.
				DataManager.instance.UpdateStarCount(-LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel());
				DataManager.instance.adjustTotalCoins(LevelUpManager.instance.GetBonusCoinsForCurrentLevel());
				DataManager.instance.IncrementProgressionLevel();
				
				
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())//even second one
					{
							
						DataManager.instance.UpdateStarCount(-LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel());
						DataManager.instance.IncrementProgressionLevel();
						
						
					}
					
					GUIManager.instance.showGUI(GUIState.LevelNext);
				break;
			case ClickType.LevelNextNext:
				MissionManager.instance.GetNextMissions();
				GUIManager.instance.showGUI(GUIState.EndGame);
				break;
			case ClickType.RealMoneyPurchase:
				// Saves whichever panel is showing, checking upgrades before missions and falling
				// back to the main menu, so closing the coin store goes back to it through
				// GotoSpecificPanel.
				if(GUIManager.instance.upgradesPanel.activeInHierarchy)
				{
					GUIManager.instance.CallBack_Object=GUIManager.instance.upgradesPanel;
				}
				else
				if(GUIManager.instance.missionsPanel.activeInHierarchy)
				{
					GUIManager.instance.CallBack_Object=GUIManager.instance.missionsPanel;
				}
				else
				{
					GUIManager.instance.CallBack_Object=GUIManager.instance.mainMenuPanel;
				}
				
				GUIManager.instance.ShowStoreNaans();
				break;
			
			case ClickType.BuyMission1:
				
				// Skipping a mission in slot 0, 1 or 2 costs that mission's skip cost. It
				// completes the mission, draws new missions and adds 1, 2 or 3 stars (slot index
				// plus one). It also adds the level bonus coins and allows at most one level-up.
				// The mission-screen coin label is set before the bonus coins are added.
				int missionCost1	=	MissionManager.instance.activeMissions[0].GetMissionSkipCost();
				if(DataManager.instance.GetTotalCoins()>=missionCost1)
				{
					DataManager.instance.adjustTotalCoins(-missionCost1);
					DataManager.instance.SpentCoinOnShopping(missionCost1);
					
					GUIManager.instance.missionSceenScore.text			=	DataManager.instance.GetTotalCoins().ToString();
					MissionManager.instance.MissionComplete(MissionManager.instance.activeMissions[0]);
					MissionManager.instance.GetNextMissions();
					DataManager.instance.UpdateStarCount(1);
					DataManager.instance.adjustTotalCoins(LevelUpManager.instance.GetBonusCoinsForCurrentLevel());
					
					
					if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())//even second one
					{
							
						DataManager.instance.UpdateStarCount(-LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel());
						DataManager.instance.IncrementProgressionLevel();
						
						
					}
				}
				else{
					// When coins are short, the missions panel is saved as the return panel only
					// if it is showing. Otherwise CallBack_Object keeps its earlier value.
					if(GUIManager.instance.missionsPanel.activeInHierarchy)
					{
						GUIManager.instance.CallBack_Object=GUIManager.instance.missionsPanel;
					}
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			case ClickType.BuyMission2:
				
				int missionCost2		=	MissionManager.instance.activeMissions[1].GetMissionSkipCost();
				if(DataManager.instance.GetTotalCoins()>=missionCost2)
				{
					DataManager.instance.adjustTotalCoins(-missionCost2);
					DataManager.instance.SpentCoinOnShopping(missionCost2);
					GUIManager.instance.missionSceenScore.text			=	DataManager.instance.GetTotalCoins().ToString();
					MissionManager.instance.MissionComplete(MissionManager.instance.activeMissions[1]);
					MissionManager.instance.GetNextMissions();
					DataManager.instance.UpdateStarCount(2);
					DataManager.instance.adjustTotalCoins(LevelUpManager.instance.GetBonusCoinsForCurrentLevel());
				
				
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())//even second one
					{
							
						DataManager.instance.UpdateStarCount(-LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel());
						DataManager.instance.IncrementProgressionLevel();
						
						
					}
				}
				else{
					if(GUIManager.instance.missionsPanel.activeInHierarchy)
					{
						GUIManager.instance.CallBack_Object=GUIManager.instance.missionsPanel;
					}
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			case ClickType.BuyMission3:
				
				int missionCost3		=	MissionManager.instance.activeMissions[2].GetMissionSkipCost();
				if(DataManager.instance.GetTotalCoins()>=missionCost3)
				{
					DataManager.instance.adjustTotalCoins(-missionCost3);
					DataManager.instance.SpentCoinOnShopping(missionCost3);
					GUIManager.instance.missionSceenScore.text			=	DataManager.instance.GetTotalCoins().ToString();
					MissionManager.instance.MissionComplete(MissionManager.instance.activeMissions[2]);
					MissionManager.instance.GetNextMissions();
					DataManager.instance.UpdateStarCount(3);
					DataManager.instance.adjustTotalCoins(LevelUpManager.instance.GetBonusCoinsForCurrentLevel());
	
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())//even second one
					{
							
						DataManager.instance.UpdateStarCount(-LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel());
						DataManager.instance.IncrementProgressionLevel();
						
						
					}
				}
				else{
					if(GUIManager.instance.missionsPanel.activeInHierarchy)
					{
						GUIManager.instance.CallBack_Object=GUIManager.instance.missionsPanel;
					}
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			
			case ClickType.Upgrade1:
				
				// The cost is stored as a string, and int.Parse throws FormatException if it is
				// not an integer. That exception ends OnClick before any coins change. Upgrade1 to
				// Upgrade4 use item indices 0 to 3.
				int upgradeCost1	=	int.Parse(UpgradeData.instance.upgradeDataItem[0].getCost());
				if(DataManager.instance.GetTotalCoins()>=upgradeCost1)
				{
					DataManager.instance.adjustTotalCoins(-upgradeCost1);
					
					UpgradeData.instance.upgradeDataItem[0].incrementUpgradeLevel();
					UpgradeData.instance.UpdateUgradeStatus(0);
					
				}
				else
				{
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			case ClickType.Upgrade2:
				
				int upgradeCost2		=	int.Parse(UpgradeData.instance.upgradeDataItem[1].getCost());
				if(DataManager.instance.GetTotalCoins()>=upgradeCost2)
				{
					DataManager.instance.adjustTotalCoins(-upgradeCost2);
					UpgradeData.instance.upgradeDataItem[1].incrementUpgradeLevel();
					UpgradeData.instance.UpdateUgradeStatus(1);
				}
				else
				{
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			case ClickType.Upgrade3:
				
				int upgradeCost3		=	int.Parse(UpgradeData.instance.upgradeDataItem[2].getCost());
				if(DataManager.instance.GetTotalCoins()>=upgradeCost3)
				{
					DataManager.instance.adjustTotalCoins(-upgradeCost3);
					UpgradeData.instance.upgradeDataItem[2].incrementUpgradeLevel();
					UpgradeData.instance.UpdateUgradeStatus(2);
				}
				else
				{
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			case ClickType.Upgrade4:
				
				int upgradeCost4		=	int.Parse(UpgradeData.instance.upgradeDataItem[3].getCost());
				if(DataManager.instance.GetTotalCoins()>=upgradeCost4)
				{
					DataManager.instance.adjustTotalCoins(-upgradeCost4);
					UpgradeData.instance.upgradeDataItem[3].incrementUpgradeLevel();
					UpgradeData.instance.UpdateUgradeStatus(3);
				}
				else
				{
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			case ClickType.facebook:
				{
					// Any share-error popup that is already open is hidden before the network
					// check, which may show it again.
					if(GUIManager.ispopupOn)
					{
						GUIManager.instance.ShareErrorPopUp(false);
					}
					if(Application.internetReachability!=NetworkReachability.NotReachable)
					{
						Dictionary<string, object> postParams=new Dictionary<string, object>();
									postParams.Add("link","https://play.google.com/store/apps/details?id=com.calrinor.runner.iq");
									postParams.Add("name","3BODI");
									postParams.Add("picture","http://www.runner-game.example/3bodi.png");
									postParams.Add("caption","3BODI");
									postParams.Add("description","Play 3BODI with you Friends Now!");
									
						FacebookCombo.showFacebookShareDialog(postParams);
					}
					else
					{
						GUIManager.instance.ShareErrorPopUp(true);
					}
				}
				break;
				case ClickType.badgeShare:
				
					if(GUIManager.ispopupOn)
					{
						GUIManager.instance.BadgeShareErrorPopUp(false);
					}
					if(Application.internetReachability!=NetworkReachability.NotReachable)
					{
						 string shareText="";
                        string iconImage="";
                        // Each of the four medal achievements whose goal is at or below
                        // progression level plus one overwrites shareText and iconImage. The last
                        // qualifying medal in array order therefore decides the post. The icon
                        // name is placed into the picture address.
                        for( int i=0;i<AchievementManager.instance.achievements.Length;i++)
                        {
                            string id=AchievementManager.instance.achievements[i].GetId();
                            switch(id)
                            {
                                case "Bronze_Medal":
                                if(DataManager.instance.GetProgressionLevel()+1>=AchievementManager.instance.achievements[i].GetAchievementGoal())
                                {
                                    shareText	="The fun has just started, Keep playing and unlock Silver Badge";
                                    iconImage   =AchievementManager.instance.achievements[i].GetIcon(); 
                                }
                                break;
                                
                                case "Silver_Medal":
                                if(DataManager.instance.GetProgressionLevel()+1>=AchievementManager.instance.achievements[i].GetAchievementGoal())
                                {
                                    shareText	="The fun has just started, Keep playing and unlock Gold Badge";
                                    iconImage   =AchievementManager.instance.achievements[i].GetIcon(); 
                                }
                                break;
                                
                                case "Gold_Medal":
                                if(DataManager.instance.GetProgressionLevel()+1>=AchievementManager.instance.achievements[i].GetAchievementGoal())
                                {
                                    shareText	="The fun has just started, Keep playing and unlock Platinum Badge";
                                    iconImage   =AchievementManager.instance.achievements[i].GetIcon(); 
                                }
                                break;
                                case "Platinum_Medal":
                                if(DataManager.instance.GetProgressionLevel()+1>=AchievementManager.instance.achievements[i].GetAchievementGoal())
                                {
                                   shareText	="IN HONOUR OF COMPLETEING 100 LEVELS PLATINUM BADGE AWARDED";
                                    iconImage   =AchievementManager.instance.achievements[i].GetIcon(); 
                                }
                                break;
                                
                            }
                        }
								Dictionary<string, object> postParams=new Dictionary<string, object>();
									postParams.Add("link","https://play.google.com/store/apps/details?id=com.calrinor.runner.iq");
									postParams.Add("name","3BODI");
									postParams.Add("picture","http://www.runner-game.example/"+iconImage+".png");
									postParams.Add("caption","3BODI");
									postParams.Add("description",shareText);
									
						FacebookCombo.showFacebookShareDialog(postParams);
					}
					else
					{
						GUIManager.instance.BadgeShareErrorPopUp(true);
					}
				break;
				case ClickType.MainmenupopupNo:
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
				GUIManager.ispopupOn=false;
				
				break;
				case ClickType.MainMenuPopUp:
				GUIManager.instance.ShowMainMenuPopUp();
				break;
				case ClickType.QuitMenuPopUp:
				if(!GUIManager.ispopupOn)
				{
					GUIManager.instance.ShowQuitPopup();	
				}
				else
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					GUIManager.ispopupOn=false;
				}
				break;
			case ClickType.DisablePopup:
				// The analytics flag is cleared after one cancel event is logged, so each flagged
				// purchase logs at most one cancel. The product ID comes from the IAP entry at
				// productIndexForIAP.
				if(StoreEventListener.isIAPEventLogEnebled)
				{
			          GoogleAnalyticsV3.instance.LogEvent("IAP_"+StoreData.instance.iapData[StoreData.instance.productIndexForIAP].getAppleProductID(),"CancelPressed",String.Empty,1);
			        StoreEventListener.isIAPEventLogEnebled=false;
				}
				if(GUIManager.PopupObject!=null)
				{
					InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.PopupObject.transform,false);
					
				}
				// Clears ispopupOn whether or not PopupObject was set, and hides the Tapjoy error
				// popup as well.
				InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.ErrorPopUpForTapjoy.transform,false);
				GUIManager.ispopupOn=false;
				
				break;
				case ClickType.QuitGame:
				GUIManager.ispopupOn=false;
				Application.Quit();
				
				break;
			case ClickType.ReviveNo:
				// Hides the object that holds this button, which is the revive popup, and then
				// ends the run with the saved game-over type.
				InfiniteRunnerStarterPackUtility.ActiveRecursively(this.transform.parent,false);
				GUIManager.ispopupOn=false;
				GameManager.instance.gameOver_2(GameManager.instance.Revive_GameoverType);
				
				break;
			//Rateus Events
			case ClickType.RateUs:
				GUIManager.instance.ShowRateusPopup(false);
				GUIManager.ispopupOn=false;
				// Setting the rate status to true stops the rate prompt that
				// MissionCompletionNextButton shows every fifth level. RateUs and NeverRate both
				// set it, and only RateUs opens the store page.
				DataManager.instance.SetRatePanelStatus(true);
				Application.OpenURL("market://details?id=com.calrinor.runner.iq");
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())
					{
						GUIManager.instance.showGUI(GUIState.LevelUp);
					}
					else
					{
						GUIManager.instance.showGUI(GUIState.EndGame);
						break;
					}
				break;
			case ClickType.NeverRate:

				GUIManager.instance.ShowRateusPopup(false);
				DataManager.instance.SetRatePanelStatus(true);
				GUIManager.ispopupOn=false;
				if(LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel()<=DataManager.instance.GetStarCount())
					{
						GUIManager.instance.showGUI(GUIState.LevelUp);
					}
					else
					{
						GUIManager.instance.showGUI(GUIState.EndGame);
						break;
					}
					break;	
			case ClickType.FBAchv:
			
					// The permission prompt is shown only if publishing was never refused and the
					// session does not have it yet. Otherwise the achievements screen opens
					// directly.
					if(PlayerPrefs.GetInt("isPublishPermissionDenied",0)==0 && !FacebookCombo.getSessionPermissions().Contains("publish_actions"))
					{
						GUIManager.instance.ShowFacebookAchievemetns(true);
					}
					else
					{
						GUIManager.instance.ShowAchiements();
					}
			break;
				//Lap Completion Events
				case ClickType.LapCompleteComplete:
					break;
				case ClickType.LapNotification:
					LapPercentage.instance.ShowNotification();
					break;
				case ClickType.Feedback_Text_ok:
					// Runs as a coroutine so the click handler returns at once, and the feedback
					// popups change only after the server replies.
					StartCoroutine(ConfirmFeedback());
					break;
				case ClickType.Feedback:
					GUIManager.instance.FeedBaack_TextPopup(true);
					break;
				case ClickType.Feedback_No:
					
					// The game is unpaused only if a run is active, so closing feedback from the
					// menus leaves the game state as it is.
					if(GameManager.instance.isGameActive())
					{
						GameManager.instance.pauseGame(false,false,false);
					}
					GUIManager.instance.FeedBaack_TextPopup(false);
					
					break;
				case ClickType.FeedbackConf_No:
					if(GameManager.instance.isGameActive())
					{
						GameManager.instance.pauseGame(false,false,false);
					}
					GUIManager.instance.FeedBaack_ConformationPopup(false);					
					break;
				case ClickType.DailyChallengeClick:
					GUIManager.instance.DailyChallengePanel(true);
					break;
				case ClickType.RemoveAndExit:
				// Discards the unpaid costume choice. It closes the popup, routes back with the
				// same checks as GotoSpecificPanel, closes the store and then restores the
				// original costume.
				GUIManager.instance.CustomizationPopup(false);
				if(DataManager.instance.getSFXState())
	 			{
	 		 		AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 			}
				if(GUIManager.instance.CallBack_Object==GUIManager.instance.endGamePanel)
		{
			
			GUIManager.instance.showGUI(GUIState.EndGame);
		}
		
		
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.pausePanel)
		{
			if(DataManager.instance.GetReviveCount()>=GameManager.instance.ReviveNeedCount)
			{
				GameManager.instance.pauseGame(true,true,false);
				GUIManager.instance.TogglePauseMenu(true);
			}
			else
			{
				GUIManager.instance.isReviveUsed=false;
				GameManager.instance.gameOver_2(GameManager.instance.Revive_GameoverType);
			}
		}
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.missionsPanel)
		{
			
			GUIManager.instance.showGUI(GUIState.Missions);
		}
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.upgradesPanel)
		{
			
			GUIManager.instance.showGUI(GUIState.Upgrade);
		}
		else
		{
			GUIManager.instance.ToggleMainMenuPanel(true);
		}
		
		GUIManager.instance.ToggleStorePanel(false);
				StoreViewCustomCharacter.instance.SetOriginalCostume();
				
				break;
			case ClickType.CustomizationPopupRemove:
				GUIManager.instance.CustomizationPopup(false);
				break;
			case ClickType.BuyNowInsideShop:
				// With too few coins, shouldGetBackToClothsStore is set so that BackFromStore
				// later reopens the clothes store. Otherwise the coins are deducted first, because
				// totalcost has to be read before ResetConstimeCosts runs. The applied indices are
				// then read again and each item is marked bought, and the analytics event fires
				// only when the flag was still 0. The shop then refreshes the glow and price
				// display, and the player stays in the shop.
				if(DataManager.instance.GetTotalCoins()<StoreViewCustomCharacter.instance.totalcost)
				{
					GUIManager.instance.shouldGetBackToClothsStore=true;
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				else
				{
					DataManager.instance.adjustTotalCoins(-StoreViewCustomCharacter.instance.totalcost);
					StoreData.instance.currentCoins.text			=	DataManager.instance.GetTotalCoins().ToString();
					StoreViewCustomCharacter.instance.ResetConstimeCosts();
					// These assign the locals declared in the BackFromStore case, because one
					// switch block shares a single scope.
					currentPant	=	StoreViewCustomCharacter.instance.GetCurrentAppliedPant();
				currentShirt=	StoreViewCustomCharacter.instance.GetCurrentAppliedShirt();
				currentShoes=	StoreViewCustomCharacter.instance.GetCurrentAppliedShoes();
					
					if(PlayerPrefs.GetInt("PantBought_"+currentPant,0)==0)
					{
						GoogleAnalyticsV3.instance.LogEvent("PantBought",PlayerPrefs.GetString("CurrentPantDes"),string.Empty,0);
					}
					//set bool for pant
					PlayerPrefs.SetInt("PantBought_"+currentPant,1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedPant(currentPant);
					
					if(PlayerPrefs.GetInt("ShirtBought_"+currentShirt,0)==0)
					{
						GoogleAnalyticsV3.instance.LogEvent("ShirtBought",PlayerPrefs.GetString("CurrentShirtDes"),string.Empty,0);
					}
					//set bool for shirt
					PlayerPrefs.SetInt("ShirtBought_"+currentShirt,1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedShirt(currentShirt);
					
					if(PlayerPrefs.GetInt("ShoesBought_"+currentShoes,0)==0)
					{
						GoogleAnalyticsV3.instance.LogEvent("ShoesBought",PlayerPrefs.GetString("CurrentShoestDes"),string.Empty,0);
					}
					//set bool for shoes
					PlayerPrefs.SetInt("ShoesBought_"+currentShoes,1);
					StoreViewCustomCharacter.instance.SetCurrentShoes(currentShoes);
					
					StoreViewCustomCharacter.instance.UpdateGlowOnSelected();
					
					StoreViewCustomCharacter.instance.DisplayOrHidePriceAndBuyButton();
				}
				break;
				case ClickType.BuyNow:
			
				
				
				// Does the same purchase as BuyNowInsideShop but marks the items bought before
				// deducting totalcost. It then closes the customization popup, returns through the
				// inlined GotoSpecificPanel routing and closes the store.
				if(DataManager.instance.GetTotalCoins()<StoreViewCustomCharacter.instance.totalcost)
				{
					GUIManager.instance.shouldGetBackToClothsStore=true;
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				else
				{
					currentPant						=	StoreViewCustomCharacter.instance.GetCurrentAppliedPant();
					currentShirt					=	StoreViewCustomCharacter.instance.GetCurrentAppliedShirt();
					currentShoes					=	StoreViewCustomCharacter.instance.GetCurrentAppliedShoes();
					
					if(PlayerPrefs.GetInt("PantBought_"+currentPant,0)==0)
					{
						GoogleAnalyticsV3.instance.LogEvent("PantBought",PlayerPrefs.GetString("CurrentPantDes"),string.Empty,0);
					}
					//set bool for pant
					PlayerPrefs.SetInt("PantBought_"+currentPant,1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedPant(currentPant);
					
					if(PlayerPrefs.GetInt("ShirtBought_"+currentShirt,0)==0)
					{
						GoogleAnalyticsV3.instance.LogEvent("ShirtBought",PlayerPrefs.GetString("CurrentShirtDes"),string.Empty,0);
					}
					//set bool for shirt
					PlayerPrefs.SetInt("ShirtBought_"+currentShirt,1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedShirt(currentShirt);
					
					if(PlayerPrefs.GetInt("ShoesBought_"+currentShoes,0)==0)
					{
						GoogleAnalyticsV3.instance.LogEvent("ShoesBought",PlayerPrefs.GetString("CurrentShoestDes"),string.Empty,0);
					}
					//set bool for shoes
					PlayerPrefs.SetInt("ShoesBought_"+currentShoes,1);
					StoreViewCustomCharacter.instance.SetCurrentShoes(currentShoes);
					
					
					
					// The deduction must come before ResetConstimeCosts, which runs next and works
					// on totalcost.
					DataManager.instance.adjustTotalCoins(-StoreViewCustomCharacter.instance.totalcost);
					StoreData.instance.currentCoins.text			=	DataManager.instance.GetTotalCoins().ToString();
					//update total price
					StoreViewCustomCharacter.instance.ResetConstimeCosts();
					GUIManager.instance.CustomizationPopup(false);
					if(DataManager.instance.getSFXState())
	 					{
	 		 				AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);
	 					}
					
					if(GUIManager.instance.CallBack_Object==GUIManager.instance.endGamePanel)
		{
			
			GUIManager.instance.showGUI(GUIState.EndGame);
		}
		
		
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.pausePanel)
		{
			if(DataManager.instance.GetReviveCount()>=GameManager.instance.ReviveNeedCount)
			{
				GameManager.instance.pauseGame(true,true,false);
				GUIManager.instance.TogglePauseMenu(true);
			}
			else
			{
				GUIManager.instance.isReviveUsed=false;
				GameManager.instance.gameOver_2(GameManager.instance.Revive_GameoverType);
			}
		}
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.missionsPanel)
		{
			
			GUIManager.instance.showGUI(GUIState.Missions);
		}
		else
		if(GUIManager.instance.CallBack_Object==GUIManager.instance.upgradesPanel)
		{
			
			GUIManager.instance.showGUI(GUIState.Upgrade);
		}
		else
		{
			GUIManager.instance.ToggleMainMenuPanel(true);
		}
					GUIManager.instance.ToggleStorePanel(false);
				}
				
				break;
			default:
				break;
		}
		
		// sndEffect is set true before the switch and no branch changes it, so the press sound
		// plays after every branch that reaches this line.
		if(sndEffect)AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
		}
	}   

	#endregion On Button Press

	// The typed feedback is posted; the confirmation waits for the server's reply.
	System.Collections.IEnumerator ConfirmFeedback()
	{
		// Unity resumes the coroutine only when the yielded SendFeedback operation finishes, so
		// responseStatus is read after the server reply.
		yield return GameManager.instance.SendFeedback();
		// The reply's responseStatus chooses which confirmation text replaces the feedback
		// entry popup.
		if(GameManager.instance.responseStatus)
		{
			GUIManager.instance.FeedBaack_TextPopup(false);
			GUIManager.instance.FeedBaack_ConformationPopup(true);
			// LabelID is set after the confirmation popup is shown, and both branches reuse the
			// same text object.
			GUIManager.instance.Feedback_Conf_Text.GetComponent<Fix3dTextCS>().LabelID="Thankyou";
		}
		else
		{
			GUIManager.instance.FeedBaack_TextPopup(false);
			GUIManager.instance.FeedBaack_ConformationPopup(true);
			GUIManager.instance.Feedback_Conf_Text.GetComponent<Fix3dTextCS>().LabelID="Unable to connect to network";
		}
	}
}

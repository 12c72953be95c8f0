using UnityEngine;

public class MissionManager : MonoBehaviour
{

    const int TOTAL_MISSIONS = 60;
    public static MissionManager instance;

    [System.Serializable]
    public class AciveMissionDetails
    {
        public UILabel title, description, price;
        public UIButton buyButton;
        public UISprite baseImage;
        public UISprite icon;
    }

    bool[] MissionIngameStatus = new bool[3];   //to know if a mission was completed in the current run

    public float scoreMultiplierIncrement;

    public Mission[] missions;
    public Mission[] activeMissions;

    public AciveMissionDetails[] activeMissionUI;

    private float scoreMultiplier;
    private DataManager dataManager;

    bool bAnyMissionCompletedInThisRun;
    System.Collections.Generic.List<Mission> missionsWithoutStars = new System.Collections.Generic.List<Mission>();   //completed missions whose stars are not added yet

    public bool EasyMissionComplete, StandardMissionComplete, HardMissionComplete;
    bool isLanguageChange = false; //to know if user changed languages in current session to avoid extra update calls
    public delegate void MissionCompleteHandler(string MissionID);
    public event MissionCompleteHandler onMissionComplete;

    /// <summary>
    /// Sets the shared instance and sizes the mission pool before any Start runs, so the 60-slot
    /// array exists by the time missions are picked.
    /// </summary>
    public void Awake()
    {
        instance = this;
        missions = new Mission[TOTAL_MISSIONS];
        // Runs after the array is allocated so the reader has the 60-slot pool to work with.
        MissionXMLReader.ReadMissionXML();
    }

    public void Start()
    {
        // Taken in Start rather than Awake, so DataManager.instance has to be set by then.
        dataManager = DataManager.instance;

        activeMissions = new Mission[3];
        // Slots are filled before LoadMissionStatus, which reads all three of them.
        GetNextMissions();
        // Seeds the per-run flags from each slot's saved state, so a mission that is already
        // complete is not rewarded again.
        LoadMissionStatus();

        this.scoreMultiplier = 1;
        SetAnyMissionCompletedInThisRun(false);
    }
    public void OnEnable()
    {
    }

    /// <summary>
    /// Raises both the overall play count and the per-mission play count, then checks once more.
    /// The Play_Game missions can only complete here, because the counter changes only at game
    /// over.
    /// </summary>
    public void gameOver()
    {
        int count = PlayerPrefs.GetInt("PlayCount", 0);
        count++;
        dataManager.SetPlayCount(count);
        dataManager.SetPlayCountForMission(dataManager.getPlayCountForMission() + 1);
   
        checkForCompletedMissions();
    }
    public bool isAnyMissionCompletedInThisRun()
    {
        return this.bAnyMissionCompletedInThisRun;
    }
    public void SetAnyMissionCompletedInThisRun(bool bValue)
    {
        this.bAnyMissionCompletedInThisRun = bValue;
    }
    public void LoadMissionStatus()
    {
        for (int i = 0; i < 3; i++)
        {
            MissionIngameStatus[i] = activeMissions[i].IsCompleted();
        }
    }

    /// <summary>
    /// Runs every frame from Update and again from gameOver. Each branch matches a group of mission
    /// ids and compares one DataManager counter against the mission goal. MissionIngameStatus[i]
    /// guards every branch, so a slot completes at most once until it is reselected. When a branch
    /// completes, it zeroes that mission's counter after rewarding, so the next mission of that
    /// type starts from zero.
    /// </summary>
    void checkForCompletedMissions()
    {
        for (int i = 0; i < activeMissions.Length; i++)
        {
            if (activeMissions[i].GetId() == "Jump_Taxi_20" || activeMissions[i].GetId() == "Jump_Taxi_10" || activeMissions[i].GetId() == "Jump_Taxi_5") 
            { //Jump the taxi x times
                // Example: with a goal of 10 and TaxiJumpCount at 10, the mission completes and
                // the count goes back to 0.
                if (!MissionIngameStatus[i] && DataManager.instance.TaxiJumpCount >= activeMissions[i].GetMissionGoal()) //if user completed taxi jump
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetTaxiJumpCount(0);       //reset value
                }
            }
            else if (activeMissions[i].GetId() == "Run_Space_1000" || activeMissions[i].GetId() == "Run_Space_2500" || activeMissions[i].GetId() == "Run_Space_5000")        //Travel x meters
            {
                // Distance only counts while a game is active, so it cannot complete on menu
                // screens.
                if (!MissionIngameStatus[i] && GameManager.instance.isGameActive() && DataManager.instance.GetCumulativeDistanceMovedForMission() >= activeMissions[i].GetMissionGoal()) //if user travelled x meters
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    dataManager.SetCumulativeDistanceMovedForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Collect_Coins_1000" || activeMissions[i].GetId() == "Collect_Coins_500" || activeMissions[i].GetId() == "Collect_Coins_100") //collect x coins 
            {
                // Progress is the coins banked from earlier runs plus the coins picked up in this
                // run. Example: 420 banked and 80 this run gives 500, which meets a 500 goal.
                if (!MissionIngameStatus[i] && GameManager.instance.isGameActive() && (dataManager.getLevelCoins() + dataManager.GetTotalCoinsForMission() >= activeMissions[i].GetMissionGoal())) //if user collected x coins
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    dataManager.SetTotalCoinsForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Run_Time_100" || activeMissions[i].GetId() == "Run_Time_200" || activeMissions[i].GetId() == "Run_Time_300")    //Survive for x secs
            {
                if (!MissionIngameStatus[i] && DataManager.instance.GetPlayerTimeSurvived() >= activeMissions[i].GetMissionGoal()) //if user survived for x sec
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.ResetTimePlayerSurvived();     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Finish_game_3")     //Finish Level 3 without loosing life
            {
                // Completes only after the run has ended, and only when the total distance falls
                // strictly between 1900 and 2000. No counter is reset, because the distance window
                // already ties it to a single run.
                if (!MissionIngameStatus[i] && DataManager.instance.GetTotalDistMovedForMission() < 2000 && DataManager.instance.GetTotalDistMovedForMission() > 1900 && !GameManager.instance.isGameActive())
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Finish_game_2")     //Finish Level 2 without loosing life
            {
                // Same rule as above, with a window strictly between 1200 and 1400.
                if (!MissionIngameStatus[i] && DataManager.instance.GetTotalDistMovedForMission() < 1400 && DataManager.instance.GetTotalDistMovedForMission() > 1200 && !GameManager.instance.isGameActive())
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Finish_game_1")      //Finish Level 1 without loosing life
            {
                // Same rule as above, with a window strictly between 500 and 800.
                if (!MissionIngameStatus[i] && DataManager.instance.GetTotalDistMovedForMission() < 800 && DataManager.instance.GetTotalDistMovedForMission() > 500 && !GameManager.instance.isGameActive())
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Collect_MegaCoin_3" || activeMissions[i].GetId() == "Collect_MegaCoin_2" || activeMissions[i].GetId() == "Collect_MegaCoin_1")     //Collect Mega Coin x times
            {
                if (!MissionIngameStatus[i] &&  (DataManager.instance.GetNumOfMegaCoinsCollected_ForMission() >= activeMissions[i].GetMissionGoal())) //if user collected 
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetNumOfMegaCoinsCollected_ForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Collect_Speed_3" || activeMissions[i].GetId() == "Collect_Speed_2" || activeMissions[i].GetId() == "Collect_Speed_1")        //Collect Speed power up x times
            {
                if (!MissionIngameStatus[i] && (DataManager.instance.GetNumOfSpeedPowerUpsCollectedForMission() >= activeMissions[i].GetMissionGoal())) //if user collected 
                { 
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetNumOfSpeedPowerUpsCollectedForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Collect_Magnet_3" || activeMissions[i].GetId() == "Collect_Magnet_2" || activeMissions[i].GetId() == "Collect_Magnet_1")      //collect magnet x TIMES
            {
                if (!MissionIngameStatus[i] && (DataManager.instance.GetNumOfMagnetPowerUpsCollectedForMission() >= activeMissions[i].GetMissionGoal())) //if user collected 
                { 
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetNumOfMagnetPowerUpsCollectedForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Collect_Shield_3" || activeMissions[i].GetId() == "Collect_Shield_2" || activeMissions[i].GetId() == "Collect_Shield_1")      //Collect shield x TIMES
            {
                if (!MissionIngameStatus[i] && (DataManager.instance.GetNumOfShieldPowerUpsCollectedForMission() >= activeMissions[i].GetMissionGoal())) //if user collected 
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetNumOfShieldPowerUpCollectedForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Collect_Double_3" || activeMissions[i].GetId() == "Collect_Double_2" || activeMissions[i].GetId() == "Collect_Double_1")      //Collect double x times
            {
                if (!MissionIngameStatus[i] && (DataManager.instance.GetNumOfDoubleCoinPowerUpsCollectedForMission() >= activeMissions[i].GetMissionGoal())) //if user collected 
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetNumOfDoubleCoinPowerUpsCollectedForMission(0);     //This will be saved when player quits the game
                }
            }
            else if (activeMissions[i].GetId() == "Upgrade_Double")       //Upgrade double coin
            {
                // The upgrade missions store the upgrade level that was in place when the mission
                // was activated. The mission completes as soon as the current level is higher.
                // Example: stored 2, current 3 completes it. Index 1 is the double-coin item,
                // matching ActivateMission and ResetMissions.
                if (!MissionIngameStatus[i] && (DataManager.instance.doubleCoinUpgradeLevelForMission < UpgradeData.instance.upgradeDataItem[1].getUpgradelevel())) //if user upgraded
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Upgrade_Speed")    //Upgrade speed
            {
                // Uses upgrade item index 3 for speed, the same index used where the baseline is
                // stored.
                if (!MissionIngameStatus[i] && (DataManager.instance.speedUpgradeLevelForMission < UpgradeData.instance.upgradeDataItem[3].getUpgradelevel())) //if user upgraded
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Upgrade_Magnet")  //Upgrade magnet
            {
                // Uses upgrade item index 0 for magnet, the same index used where the baseline is
                // stored.
                if (!MissionIngameStatus[i] && (DataManager.instance.magnetUpgradeLevelForMission < UpgradeData.instance.upgradeDataItem[0].getUpgradelevel())) //if user upgraded
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Upgrade_Shield")     //Upgrade shield
            {
                // Uses upgrade item index 2 for shield, the same index used where the baseline is
                // stored.
                if (!MissionIngameStatus[i] && (DataManager.instance.shieldUpgradeLevelForMission < UpgradeData.instance.upgradeDataItem[2].getUpgradelevel())) //if user upgraded
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Slide_Pipe_5" || activeMissions[i].GetId() == "Slide_Pipe_10" || activeMissions[i].GetId() == "Slide_Pipe_20")   //slide over x pipes
            {
                // Several pipe missions share the one slide counter, so completing any of them
                // resets progress for the others too.
                if (!MissionIngameStatus[i] && (DataManager.instance.GetSlidePipeCount() >= activeMissions[i].GetMissionGoal())) //if user slid over x pipes
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetSlidePipeCount(0);      //reset value
                }
            }
            else if (activeMissions[i].GetId() == "Slide_Pipe_5_Duplicate" || activeMissions[i].GetId() == "Slide_Pipe_10_Duplicate" || activeMissions[i].GetId() == "Slide_Pipe_20_Duplicate")   //slide over x pipes
            {
                if (!MissionIngameStatus[i] && (DataManager.instance.GetSlidePipeCount() >= activeMissions[i].GetMissionGoal())) //if user slid over x pipes
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetSlidePipeCount(0);      //reset value
                }
            }
            else if (activeMissions[i].GetId() == "Strafe_Signal_5" || activeMissions[i].GetId() == "Strafe_Signal_20" || activeMissions[i].GetId() == "Strafe_Signal_10")   //signal strafe count
            {
                if (!MissionIngameStatus[i] && (DataManager.instance.GetSignalAvoidedCount() >= activeMissions[i].GetMissionGoal())) //if user avoided x signals
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetSignalAvoidedCount(0);      //reset value
                }
            }
            else if (activeMissions[i].GetId() == "Play_Game_3" || activeMissions[i].GetId() == "Play_Game_5" || activeMissions[i].GetId() == "Play_Game_8")  //play_Game_x times
            {
                if (!MissionIngameStatus[i] && DataManager.instance.getPlayCountForMission() >= activeMissions[i].GetMissionGoal()) //if user played again x times
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetPlayCountForMission(0);      //reset value
                }
            }
            else if (activeMissions[i].GetId() == "Play_Game_3_Duplicate" || activeMissions[i].GetId() == "Play_Game_5_Duplicate" || activeMissions[i].GetId() == "Play_Game_8_Duplicate")  //play_Game_x times
            {
                if (!MissionIngameStatus[i] && DataManager.instance.getPlayCountForMission() >= activeMissions[i].GetMissionGoal()) //if user played again x times
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetPlayCountForMission(0);      //reset value
                }
            }
            else if (activeMissions[i].GetId() == "Spend_Coins_1000" || activeMissions[i].GetId() == "Spend_Coins_3000" || activeMissions[i].GetId() == "Spend_Coins_2000")   //spend x coins in store
            {
                if (!MissionIngameStatus[i] && DataManager.instance.GetTotalSpentCoins() >= activeMissions[i].GetMissionGoal()) //if user spent x coins
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    // Resets by passing the negative of the current total. Example: a total of
                    // 1500 is passed as -1500, which brings it back to 0.
                    DataManager.instance.SpentCoinOnShopping(-dataManager.GetTotalSpentCoins());       //reset this
                }

            }
            else if (activeMissions[i].GetId() == "OneShot_Coins_100" || activeMissions[i].GetId() == "OneShot_Coins_1000" || activeMissions[i].GetId() == "OneShot_Coins_500")        //collect x coins in one go
            {
                // Counts only the coins from this run, so there is no stored counter to reset.
                if (!MissionIngameStatus[i] && dataManager.getLevelCoins() >= activeMissions[i].GetMissionGoal()) //if user collected x coins in one go
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "OneShot_Coins_100_Duplicate" || activeMissions[i].GetId() == "OneShot_Coins_1000_Duplicate" || activeMissions[i].GetId() == "OneShot_Coins_500_Duplicate")        //collect x coins in one go
            {
                if (!MissionIngameStatus[i] && dataManager.getLevelCoins() >= activeMissions[i].GetMissionGoal()) //if user collected x coins in one go
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                }
            }
            else if (activeMissions[i].GetId() == "Jump_Car_10" || activeMissions[i].GetId() == "Jump_Car_6")        //jump car
            {
                if (!MissionIngameStatus[i] && DataManager.instance.GetJumpCarCount() >= activeMissions[i].GetMissionGoal()) //if user jumped x cars
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetJumpCarCount(0);       //reset this
                }
            }
            else if (activeMissions[i].GetId() == "Slide_Pipe_6" || activeMissions[i].GetId() == "Slide_Pipe_8")        //slide pipe x times
            {
                if (!MissionIngameStatus[i] && DataManager.instance.GetSlidePipeCount() >= activeMissions[i].GetMissionGoal()) //if user slid over x pipes
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetSlidePipeCount(0);       //reset this
                }
            }
            else if (activeMissions[i].GetId() == "Strafe_Manhole_20" || activeMissions[i].GetId() == "Strafe_Manhole_10")        //manhole strafe x times
            {
                if (!MissionIngameStatus[i] && DataManager.instance.GetManholeStrafeCount() >= activeMissions[i].GetMissionGoal()) //if user strafed x manholes
                {
                    MissionComplete(activeMissions[i]);     //Reward user
                    DataManager.instance.SetManholeStrafeCount(0);       //reset this
                }
            }
            else
            {
                // Ids that no branch matches are logged every frame and never complete.
                Debug.LogError("Missoin id not found:" + activeMissions[i].GetId());
            }


        }
    }

   /// <summary>
   /// Returns the first mission of the given difficulty that is not complete and whose type differs
   /// from both avoided types. If every match is complete, it returns the last match. If nothing
   /// matches at all, j stays 0 and the first mission in the pool is returned. A type of -1 avoids
   /// nothing.
   /// </summary>
   Mission GetMission(MissionDifficulty diff,int avoidMissionType1,int avoidMissionType2)
    {
        int j = 0;
        for (int i = 0; i < missions.Length; i++)
        {
            if (missions[i].GetDifficulty() == diff && missions[i].GetMissionType() != avoidMissionType1 && missions[i].GetMissionType() != avoidMissionType2)
            {
                j = i;
                if (!missions[i].IsCompleted())     //if the mission is not completed from already existing missions
                    return missions[i];   
            }
        }
        // This may be a completed mission. The caller detects that case from its status and
        // completion flags.
        return missions[j];    //Return completed or not-completed mission

    }


    //Called when there are no more missions left to randomise...
    Mission GetRemainingMission(MissionDifficulty diff)
    {
   
        int j = 0;
        for (int i = 0; i < missions.Length; i++)
        {
            if (missions[i].GetDifficulty() == diff)
            {
                j = i;
                if (!missions[i].IsCompleted())     //if the mission is not completed from already existing missions
                    return missions[i];   
            }
        }

        if (diff == MissionDifficulty.Easy)
        {
            EasyMissionComplete = true;
        }
        if (diff == MissionDifficulty.Standard)
        {
            StandardMissionComplete = true;
        }
        if (diff == MissionDifficulty.Hard)
        {
            HardMissionComplete = true;
        }
        return missions[j];    //Return last mission
        
    }

    /// <summary>
    /// Refreshes the panel text and sprites from the current slots. It assumes activeMissionUI and
    /// activeMissions have the same length.
    /// </summary>
    public void ReadMissions()
    {
        for (int i = 0; i < activeMissionUI.Length; i++)
        {
            activeMissionUI[i].title.text = Fix3dTextCS.Arabic(activeMissions[i].GetName(), activeMissionUI[i].title);
            activeMissionUI[i].description.text = Fix3dTextCS.Arabic(activeMissions[i].GetMissionNotification(), activeMissionUI[i].description);
            activeMissionUI[i].price.text = activeMissions[i].GetMissionSkipCost().ToString();
            activeMissionUI[i].icon.spriteName = activeMissions[i].GetIconImage();
            activeMissionUI[i].baseImage.spriteName = activeMissions[i].GetIconBaseImage();
        }
    }
    /// <summary>
    /// Replaces only the slots whose mission is complete, or that are empty. An empty slot keeps
    /// bSame true and type -1. Each box avoids the types held by the other two. After each box is
    /// chosen its type is updated, so later boxes avoid the new pick, while earlier boxes were
    /// picked against the old types. Example: if easy becomes type 4, standard and hard then skip
    /// type 4.
    /// </summary>
    public void GetNextMissions()       //To apply different conditions to get next mission
    {

        int level = GameManager.instance.GetGameLevel();

        bool[] bSame = new bool [3]{ true, true, true };        //bsame Indicates that we stil need mission check for which difficulty point.. this applies to hard also... completed in previous level. --Check for empty variable
        int[] difficultyLevel = new int[3] { -1, -1, -1 }; //Last difficulty level //To avoid repeat in next time when level is up.

        for (int i = 0; i < activeMissionUI.Length; i++)
        {
            if (activeMissions[i] != null)
            {
                // A slot whose mission is still in progress keeps bSame false and is left
                // untouched below.
                bSame[i] = activeMissions[i].IsCompleted();
                difficultyLevel[i] = activeMissions[i].GetMissionType();
                if (bSame[i])
                    missionsWithoutStars.Remove(activeMissions[i]);
            }
        }
        for (int i = 0; i < activeMissionUI.Length; i++)
        {
            if (i == 0) //easy box
            {
                if (bSame[i] == true)
                {
                    //avoid mission types already used by the other boxes
                    activeMissions[i] = GetMission(MissionDifficulty.Easy,difficultyLevel[1], difficultyLevel[2]);
                    // The mission is fresh, so its counters are reset. Marking it as started stops
                    // a later relaunch from resetting progress again.
                    if (activeMissions[i].GetMissionStatus() == false && activeMissions[i].IsCompleted() == false)      //if mission was never activated..
                    {
                        ActivateMission(activeMissions[i]);        //Sets start value
                        activeMissions[i].SetMissionStart(true);        //Mission has been already selected - so dont do it again..
                    }
                    else if (activeMissions[i].GetMissionStatus() == true && activeMissions[i].IsCompleted() == true)       //if it was completed for all chances... INTIALLY ITS FALSE,FALSE.
                    {
                        //This is the last mission from that difficulty level
                        activeMissions[i] = GetRemainingMission(MissionDifficulty.Easy);      //try getting mission that was not completed in this diff level.
                        //Now activate
                        ActivateMission(activeMissions[i]);        //Sets start value
                        // This reactivates even a completed mission when none remain, which
                        // restarts its counters.
                        activeMissions[i].SetMissionStart(true);        //Mission has been already selected - so dont do it again..
                       
                    }
                    else//Continuing existing mission after quitting the game.
                    {
                        //Nothing to be done
                    }
                }
            }
            else if (i == 1)//standard box
            {
                if (bSame[i] == true)
                {
                    activeMissions[i] = GetMission(MissionDifficulty.Standard, difficultyLevel[0], difficultyLevel[2]);
                    if (activeMissions[i].GetMissionStatus() == false && activeMissions[i].IsCompleted() == false)      //if mission was never activated..
                    {
                        ActivateMission(activeMissions[i]);        //Sets start value
                        activeMissions[i].SetMissionStart(true);
                    }
                    else if (activeMissions[i].GetMissionStatus() == true && activeMissions[i].IsCompleted() == true)
                    {   //Last mission in that level has been completed...get remaining mission among that level
                        activeMissions[i] = GetRemainingMission(MissionDifficulty.Standard);      //getting remaining mission...if not then last mission.
                        ActivateMission(activeMissions[i]);        //Sets start value
                        activeMissions[i].SetMissionStart(true);

                    }
                    else//Continuing existing mission after quitting the game.
                    {
                        //Nothing to be done
                    }
                }

            }
            else if (i == 2)//hard - box
            {
                if (bSame[i] == true)
                {
                    activeMissions[i] = GetMission(MissionDifficulty.Hard, difficultyLevel[0], difficultyLevel[1]);
                    if (activeMissions[i].GetMissionStatus() == false && activeMissions[i].IsCompleted() == false)      //if mission was never activated..
                    {
                        ActivateMission(activeMissions[i]);        //Sets start value
                        activeMissions[i].SetMissionStart(true);
                    }
                    else if (activeMissions[i].GetMissionStatus() == true && activeMissions[i].IsCompleted() == true)
                    {   //Last mission in that level has been completed...get remaining mission among that level
                        activeMissions[i] = GetRemainingMission(MissionDifficulty.Hard);      //getting remaining mission...if not then last mission.
                        ActivateMission(activeMissions[i]);        //Sets start value
                        activeMissions[i].SetMissionStart(true);
                        
                    }
                    else//Continuing existing mission after quitting the game.
                    {
                        //Nothing to be done
                    }
                }

            }
            
            // Records the final pick so the boxes after it avoid this type.
            difficultyLevel[i] = activeMissions[i].GetMissionType();        //to avoid same mission type in different boxes.
            MissionIngameStatus[i] = activeMissions[i].IsCompleted();       //a new mission in the slot can complete in the next run
            activeMissionUI[i].title.text = Fix3dTextCS.Arabic(activeMissions[i].GetName(),activeMissionUI[i].title);
            activeMissionUI[i].description.text = Fix3dTextCS.Arabic(activeMissions[i].GetMissionNotification(),activeMissionUI[i].description);
            activeMissionUI[i].price.text = activeMissions[i].GetMissionSkipCost().ToString();
            activeMissionUI[i].icon.spriteName = activeMissions[i].GetIconImage();
            activeMissionUI[i].baseImage.spriteName = activeMissions[i].GetIconBaseImage();
        }
    }



    void OnGUI()
    {
    }

    /// <summary>
    /// Order matters here. Completion is stored first, then all three in-run flags are refreshed.
    /// That refresh stops the same frame's loop, and later frames, from rewarding this slot again.
    /// Refreshing all slots also catches a mission shared by two slots.
    /// </summary>
    public void MissionComplete(Mission mission)
    {

        mission.MarkCompleteStatus(true);       //Final mission - status
        bAnyMissionCompletedInThisRun = true;

        for (int i = 0; i < 3; i++)
        {
            MissionIngameStatus[i] = activeMissions[i].IsCompleted();
        }

        missionsWithoutStars.Add(mission);
        ShowNotification(mission);              //Information Notification.
        // The event carries the mission id as its action, an empty label, and a value of 0.
        GoogleAnalyticsV3.instance.LogEvent("MissionComplete", mission.GetId(), string.Empty, 0);
        
        DataManager.instance.IncrementMissionsCompleted();

    }
    void ShowNotification(Mission mission)
    {
        // Combines the mission's notification text with the localized completed suffix, separated
        // by " : ".
        GUIManager.instance.missionNotificationText.GetComponent<Fix3dTextCS>().text = Fix3dTextCS.Arabic(mission.GetMissionNotification(), GUIManager.instance.missionNotificationText) + " : " + PopupTexts.instance.MissionCompleted();
       
        GUIManager.instance.ShowMissionNotification();
    }


    /// <summary>
    /// Adds the stars of the missions completed since the last mission-complete screen, once. A
    /// skipped mission was replaced by GetNextMissions, which dropped it: its buy adds its stars.
    /// </summary>
    public void AddStarsOfCompletedMissions()
    {
        foreach (Mission mission in missionsWithoutStars)
        {
            DataManager.instance.UpdateStarCount(mission.GetNumberOfStars());
        }
        missionsWithoutStars.Clear();
    }

    public float getScoreMultiplier()
    {
        return this.scoreMultiplier;
    }
    public Mission getMission(int mission)
    {
        return activeMissions[mission];
    }

    /// <summary>
    /// Runs the completion check every frame, so the checks need to stay cheap and must not reward
    /// a slot twice.
    /// </summary>
    void Update() {

        checkForCompletedMissions();
    }


    /// <summary>
    /// Shows the skip cost for unfinished missions. For finished ones it deactivates the buy button
    /// instead, and that also stops PanelManager updating it.
    /// </summary>
    public void UpdateActiveMissionStatus()
    {
        for (int i = 0; i < activeMissionUI.Length; i++)
        {
            activeMissionUI[i].title.text = Fix3dTextCS.Arabic(activeMissions[i].GetName(), activeMissionUI[i].title);
            activeMissionUI[i].description.text = Fix3dTextCS.Arabic(activeMissions[i].GetMissionNotification(), activeMissionUI[i].description);
            if (activeMissions[i].IsCompleted())
            {
                InfiniteRunnerStarterPackUtility.ActiveRecursively(activeMissionUI[i].buyButton.transform, false);        //Disabling will stop update in PanelManager's Update
            }
            else
            {
                activeMissionUI[i].price.text = activeMissions[i].GetMissionSkipCost().ToString();       //Re-teplacing Mission cost
                activeMissionUI[i].description.text = Fix3dTextCS.Arabic(activeMissions[i].GetMissioneDescription(), activeMissionUI[i].description);
            }
        }
    }

    /// <summary>
    /// Shows how much is left, as goal minus progress. Example: a 500-coin goal with 320 banked and
    /// 100 this run shows 80 while playing, and 180 when not playing, because level coins count
    /// only while a game is active. The Finish and Upgrade ids leave the description unchanged.
    /// </summary>
    public void UpdateDescription()
    {
        for (int i = 0; i < activeMissions.Length; i++)
        {
            //switch case for every mission based on id.
            switch (activeMissions[i].GetId())
            {
                case "Jump_Taxi_20":
                case "Jump_Taxi_10":
                case "Jump_Taxi_5":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.TaxiJumpCount);
                    break;
                case "Run_Space_1000":
                case "Run_Space_2500":
                case "Run_Space_5000":
                        // Distance is cut to a whole number before subtracting.
                        activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() -(int)DataManager.instance.GetCumulativeDistanceMovedForMission());
                    break;
                case "Collect_Coins_1000":
                case "Collect_Coins_500":
                case "Collect_Coins_100":
                    //game is active
                    if(GameManager.instance.isGameActive())
                            activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - (DataManager.instance.GetTotalCoinsForMission() + DataManager.instance.getLevelCoins()));
                    else    //game not active
                        activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - ( DataManager.instance.GetTotalCoinsForMission()));
                    break;
                case "Run_Time_100":
                case "Run_Time_200":
                case "Run_Time_300":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - (int)DataManager.instance.GetPlayerTimeSurvived());
                    break;
                case "Finish_game_3":
                case "Finish_game_2":
                case "Finish_game_1":
                    break;
                case "Collect_MegaCoin_3":
                case "Collect_MegaCoin_2":
                case "Collect_MegaCoin_1":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetNumOfMegaCoinsCollected_ForMission());
                    break;
                case "Collect_Speed_3":
                case "Collect_Speed_2":
                case "Collect_Speed_1":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetNumOfSpeedPowerUpsCollectedForMission());
                    break;
                case "Collect_Magnet_3":
                case "Collect_Magnet_2":
                case "Collect_Magnet_1":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetNumOfMagnetPowerUpsCollectedForMission());
                    break;
                case "Collect_Shield_3":
                case "Collect_Shield_2":
                case "Collect_Shield_1":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetNumOfShieldPowerUpsCollectedForMission());
                    break;
                case "Collect_Double_3":
                case "Collect_Double_2":
                case "Collect_Double_1":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetNumOfDoubleCoinPowerUpsCollectedForMission());
                    break;
                case "Upgrade_Double":
                    break;
                case "Upgrade_Speed":
                    break;
                case "Upgrade_Magnet":
                    break;
                case "Upgrade_Shield":
                    break;
                case "Slide_Pipe_5":
                case "Slide_Pipe_10":
                case "Slide_Pipe_20":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetSlidePipeCount());
                    break;
                case "Slide_Pipe_5_Duplicate":
                case "Slide_Pipe_10_Duplicate":
                case "Slide_Pipe_20_Duplicate":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetSlidePipeCount());
                    break;
                case "Strafe_Signal_5":
                case "Strafe_Signal_20":
                case "Strafe_Signal_10":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetSignalAvoidedCount());
                    break;
                case "Play_Game_3":
                case "Play_Game_8":
                case "Play_Game_5":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.getPlayCountForMission());
                    break;
                case "Play_Game_3_Duplicate":
                case "Play_Game_8_Duplicate":
                case "Play_Game_5_Duplicate":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.getPlayCountForMission());
                    break;
                case "Spend_Coins_1000":
                case "Spend_Coins_3000":
                case "Spend_Coins_2000":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetTotalSpentCoins());
                    break;
                case "OneShot_Coins_100":
                case "OneShot_Coins_1000":
                case "OneShot_Coins_500":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - dataManager.getLevelCoins());
                    break;
                case "OneShot_Coins_100_Duplicate":
                case "OneShot_Coins_1000_Duplicate":
                case "OneShot_Coins_500_Duplicate":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - dataManager.getLevelCoins());
                    break;
                case "Destroy_Box_20":
                case "Destroy_Box_10":
                    break;
                case "Jump_Car_10":
                case "Jump_Car_6":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetJumpCarCount());
                    break;
                case "Slide_Pipe_6":
                case "Slide_Pipe_8":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetSlidePipeCount());
                    break;
                case "Strafe_Manhole_20":
                case "Strafe_Manhole_10":
                    activeMissions[i].UpdateConcatDes(activeMissions[i].GetMissionGoal() - DataManager.instance.GetManholeStrafeCount());
                    break;
                default:
                    Debug.LogError("Missoin id not found:" + activeMissions[i].GetId());
                    break;
            }
        }
    }

    //This gets called when it was the very first time player was playing,
    //or if the player selected RESET Option
    public void ResetMissions()
    {
        Debug.Log("ResetMissions");
        for(int i = 0; i < missions.Length; i++)
        {
            missions[i].MarkCompleteStatus(false);
            missions[i].SetMissionStart(false);     //Mark this as Mission not started.
        }
        EasyMissionComplete = false;
        StandardMissionComplete = false;
        HardMissionComplete = false;

        DataManager.instance.SetTaxiJumpCount(0);
        DataManager.instance.SetTotalDistanceMovedForMission(0);

        DataManager.instance.SetCumulativeDistanceMovedForMission(0);

        DataManager.instance.SetTotalCoinsForMission(0);
        DataManager.instance.ResetTimePlayerSurvived();
        DataManager.instance.SetNumOfMegaCoinsCollected_ForMission(0);
        DataManager.instance.SetNumOfSpeedPowerUpsCollectedForMission(0);
        DataManager.instance.SetNumOfMagnetPowerUpsCollectedForMission(0);
        DataManager.instance.SetNumOfShieldPowerUpCollectedForMission(0);
        DataManager.instance.SetNumOfDoubleCoinPowerUpsCollectedForMission(0);
        DataManager.instance.doubleCoinUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[1].getUpgradelevel();
        DataManager.instance.speedUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[3].getUpgradelevel();
        DataManager.instance.magnetUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[0].getUpgradelevel();
        DataManager.instance.shieldUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[2].getUpgradelevel();
        DataManager.instance.SetSlidePipeCount(0);
        DataManager.instance.SetSignalAvoidedCount(0);
        DataManager.instance.SetPlayCountForMission(0);
        // The negative-total reset used in ActivateMission.
        DataManager.instance.SpentCoinOnShopping(-dataManager.GetTotalSpentCoins());
        DataManager.instance.SetJumpCarCount(0);
        DataManager.instance.SetSlidePipeCount(0);
        DataManager.instance.SetManholeStrafeCount(0);
    }
    //Resets the progress counters of a mission that is being started.
    public void ActivateMission(Mission mission)
    {

        switch (mission.GetId())
        {
            case "Jump_Taxi_20":
            case "Jump_Taxi_10":
            case "Jump_Taxi_5":
                DataManager.instance.SetTaxiJumpCount(0);
                break;
            case "Run_Space_1000":
            case "Run_Space_2500":
            case "Run_Space_5000":
                DataManager.instance.SetTotalDistanceMovedForMission(0);
                DataManager.instance.SetCumulativeDistanceMovedForMission(0);
                break;
            case "Collect_Coins_1000":
            case "Collect_Coins_500":
            case "Collect_Coins_100":
                DataManager.instance.SetTotalCoinsForMission(0);
                break;
            case "Run_Time_100":
            case "Run_Time_200":
            case "Run_Time_300":
                DataManager.instance.ResetTimePlayerSurvived();
                break;
            case "Finish_game_3":
            case "Finish_game_2":
            case "Finish_game_1":
                break;
            case "Collect_MegaCoin_3":
            case "Collect_MegaCoin_2":
            case "Collect_MegaCoin_1":
                DataManager.instance.SetNumOfMegaCoinsCollected_ForMission(0);
                break;
            case "Collect_Speed_3":
            case "Collect_Speed_2":
            case "Collect_Speed_1":
                DataManager.instance.SetNumOfSpeedPowerUpsCollectedForMission(0);
                break;
            case "Collect_Magnet_3":
            case "Collect_Magnet_2":
            case "Collect_Magnet_1":
                DataManager.instance.SetNumOfMagnetPowerUpsCollectedForMission(0);
                break;
            case "Collect_Shield_3":
            case "Collect_Shield_2":
            case "Collect_Shield_1":
                DataManager.instance.SetNumOfShieldPowerUpCollectedForMission(0);
                break;
            case "Collect_Double_3":
            case "Collect_Double_2":
            case "Collect_Double_1":
                DataManager.instance.SetNumOfDoubleCoinPowerUpsCollectedForMission(0);
                break;
            case "Upgrade_Double":
                // The current level becomes the baseline, so the mission needs one more upgrade
                // from here.
                DataManager.instance.doubleCoinUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[1].getUpgradelevel();
                break;
            case "Upgrade_Speed":
                DataManager.instance.speedUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[3].getUpgradelevel();
                break;
            case "Upgrade_Magnet":
                DataManager.instance.magnetUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[0].getUpgradelevel();
                break;
            case "Upgrade_Shield":
                DataManager.instance.shieldUpgradeLevelForMission = UpgradeData.instance.upgradeDataItem[2].getUpgradelevel();
                break;
            case "Slide_Pipe_5":
            case "Slide_Pipe_10":
            case "Slide_Pipe_20":
                DataManager.instance.SetSlidePipeCount(0);
                break;
            case "Slide_Pipe_5_Duplicate":
            case "Slide_Pipe_10_Duplicate":
            case "Slide_Pipe_20_Duplicate":
                DataManager.instance.SetSlidePipeCount(0);
                break;
            case "Strafe_Signal_5":
            case "Strafe_Signal_20":
            case "Strafe_Signal_10":
                DataManager.instance.SetSignalAvoidedCount(0);
                break;
            case "Destroy_Cone_5":
            case "Destroy_Cone_20":
            case "Destroy_Cone_10":
                break;
            case "Play_Game_3":
            case "Play_Game_8":
            case "Play_Game_5":
                DataManager.instance.SetPlayCountForMission(0);
                break;
            case "Play_Game_3_Duplicate":
            case "Play_Game_8_Duplicate":
            case "Play_Game_5_Duplicate":
                DataManager.instance.SetPlayCountForMission(0);
                break;
            case "Spend_Coins_1000":
            case "Spend_Coins_3000":
            case "Spend_Coins_2000":
                // Subtracts the current total so the running total starts again from 0.
                DataManager.instance.SpentCoinOnShopping(-dataManager.GetTotalSpentCoins());
                break;
            case "OneShot_Coins_100":
            case "OneShot_Coins_1000":
            case "OneShot_Coins_500":

                break;
            case "OneShot_Coins_100_Duplicate":
            case "OneShot_Coins_1000_Duplicate":
            case "OneShot_Coins_500_Duplicate":

                break;
            case "Destroy_Box_20":
            case "Destroy_Box_10":
                break;
            case "Jump_Car_10":
            case "Jump_Car_6":
                DataManager.instance.SetJumpCarCount(0);        //This is only during the run
                break;
            case "Slide_Pipe_6":
            case "Slide_Pipe_8":
                DataManager.instance.SetSlidePipeCount(0);
                break;
            case "Strafe_Manhole_20":
            case "Strafe_Manhole_10":
                DataManager.instance.SetManholeStrafeCount(0);        //This is only during the run
                break;
            default:
                Debug.LogError("Missoin id not found:" + mission.GetId());
                break;
        }
    }
}

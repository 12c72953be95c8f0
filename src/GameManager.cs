using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class GameManager : MonoBehaviour {
  public static GameManager instance;
  public GameObject countdown1;
  public GameObject countdown2;
  public GameObject countdown3;
  public bool shouldPlayerRun;
  public bool godMode;
  public bool enableAllPowerUps;
  public bool showTutorial;
  public bool runInBackground;
  private int activeCharacter;
  private GameObject character;
  private bool gamePaused;
  private bool gameActive;
  public bool goBackinTutorial;
  private InfiniteObjectGenerator infiniteObjectGenerator;
  private PlayerController playerController;
  private GUIManager guiManager;
  private DataManager dataManager;
  private AudioManager audioManager;
  private PowerUpManager powerUpManager;
  private MissionManager missionManager;
  private InputController inputController;
  private ChaseController chaseController;
  private CameraController cameraController;
  private CoinGUICollection coinGUICollection;
  private StoreViewCustomCharacter finalCloth;
  public bool isReviveActive = false;
  public float reviveShownTime;
  public UILabel ReviveHave;
  public UILabel ReviveNeed;
  public GameObject gameStartObj;
  public GameObject startupBoyBody;
  public GameObject startupBoyCloth;
  public GameObject startupBoyHead;
  public GameObject movingPigeon;
  public UIFont font_GearedSlab;
  public UIFont font_KirvyBold;
  public UIFont font_KirvyLight;
  public UIFont referenceFont_GearedSlab;
  public UIFont referenceFont_KirvyBold;
  public UIFont referenceFont_KirvyLight;
  public UIFont arabicFont;
  [HideInInspector]
  public bool isCoinMagnetActivated;
  public bool bDisableControlsAfterCollision;
  private float lastCollisionTime;
  private GUIClickEventReceiver guiclikevnt = new GUIClickEventReceiver();
  public GoogleAnalyticsV3 GA;
  public bool isDailyChallengeOn;
  public UILabel FeedbackMesssage;
  private int gameLevel =  - 1;
  private TextAsset arabicCharacterList;
  private List< string > arabicCharacterArray;
  private string[] fixedArabicLetters = new string[] { "ى", "ة", "ا", "ب", "ت", "ث", "ج", "ح", "خ", "د", "ذ", "ر", "ز", "س", "ش", "ص", "ض", "ط", "ظ", "ع", "غ", "ف", "ق", "ك", "ل", "م", "ن", "ه", "و", "ي" };
  private string dailyChallengeWord;
  public GameObject[] DailyChallengeWordGO;
  [HideInInspector]
  public Texture facebookPic;
  public bool isgamepaused = false;
  public event PlayerSpawnHandler onPlayerSpawn;
  public event PauseHandler onPauseGame;
  private void LoadQalitySettings() {
    if (SystemInfo.systemMemorySize <= 1000) {
      QualitySettings.SetQualityLevel(7);
    } else if (SystemInfo.systemMemorySize > 1000 && SystemInfo.systemMemorySize <= 1500) {
      QualitySettings.SetQualityLevel(6);
    } else {
      QualitySettings.SetQualityLevel(0);
    }
  }
  private int stubmleCount;
  public int ReviveUsedCount = 0;
  public int ReviveNeedCount = 0;
  private int reviveCount;
  public GameOverType Revive_GameoverType;
  private bool reviveWaitForFrame;
  private ObstacleObject reviveObstacle;
  public bool _gamePaused;
  public bool NextDailyChallenge;
  IEnumerator SetAntiAliasing() {
    if (SystemInfo.systemMemorySize <= 1000) {
      QualitySettings.antiAliasing = 0;
    } else if (SystemInfo.systemMemorySize > 1000 && SystemInfo.systemMemorySize <= 1500) {
      QualitySettings.antiAliasing = 2;
    } else {
      QualitySettings.antiAliasing = 8;
    }
    yield return null;
  }
  public IEnumerator RequestDailyChallengeWord() {
    string curDate = System.DateTime.Now.ToString("yyyy-MM-dd");
    Debug.Log("Date = " + curDate);
    if (curDate != DataManager.instance.GetActiveDailyChallengeDate()) {
      DataManager.instance.SetIsDailyChallengeCompleted(false);
      wwwRequest.WWWRequest wwwR = GameObject.Find("WWWRequest").GetComponentInChildren< wwwRequest.WWWRequest >();
      Dictionary< string, string > postData = new Dictionary< string, string >();
      postData.Add("date", string.Empty);
      postData.Add("lang", "en");
      var JSONString = MiniJSON.Json.Serialize(postData);
      var Signature = DataManager.CreateSignature(JSONString);
      Dictionary< string, string > post = new Dictionary< string, string >();
      post.Add("data", JSONString);
      post.Add("auth", Signature);
      var response = wwwR.POST_DailyChallenge("http://api.dailyword.example/version101/TodayChallenge", post);
      while (!response.isDone)
        yield return new WaitForSeconds(3);
      JSONObject data = new JSONObject(response.text);
      Debug.Log("jsonObject:" + data);
      parseJSONData(data);
      Debug.Log("after request RequestDailyChallengeWord");
    } else if (DataManager.instance.GetIsDailyChallengeCompleted()) {
      // daily challenge is completed
      Debug.Log("Current daily challenge is completed");
      yield break;
    }
    if (DataManager.instance.GetDailyChallengeLanguage() == "Ar")
        LoadDailyChallengePrefabs_Ar();
    else
        LoadDailyChallengePrefabs_En();
  }
  void Awake() {
    AdBuddizBinding.ShowAd();
    LoadQalitySettings();
    instance = this;
    Debug.Log("GameMangager Awake");
    GA.StartSession();
    Application.runInBackground = false;
    if (((LanguageSelectionType) DataManager.instance.getLanguage()).ToString() == LanguageSelectionType.English.ToString()) {
      referenceFont_GearedSlab.replacement = font_GearedSlab;
      referenceFont_KirvyBold.replacement = font_KirvyBold;
      referenceFont_KirvyLight.replacement = font_KirvyLight;
    } else {
      referenceFont_GearedSlab.replacement = arabicFont;
      referenceFont_KirvyBold.replacement = arabicFont;
      referenceFont_KirvyLight.replacement = arabicFont;
    }
    ReverseFixedArabicLetters();
    arabicCharacterArray = new  List< string >();
    if (DataManager.instance.GetDailyChallengeLanguage() == "Ar") {
      dailyChallengeWord = DataManager.instance.GetActiveDailyChallengeWord_Ar();
    } else {
      dailyChallengeWord = DataManager.instance.GetActiveDailyChallengeWord_En();
    }
    StartCoroutine(RequestDailyChallengeWord());
  }
  void ReverseFixedArabicLetters() {
    for (int i = 0; i < (fixedArabicLetters.Length / 2); i++) {
      string tempHold = fixedArabicLetters[i];
      fixedArabicLetters[i] = fixedArabicLetters[fixedArabicLetters.Length - 1 - i];
      fixedArabicLetters[fixedArabicLetters.Length - 1 - i] = tempHold;
    }
  }
  void LoadDailyChallengePrefabs_Ar() {
    DailyChallengeWordGO = new GameObject[dailyChallengeWord.Length];
    Debug.Log("DailyChallengeWordGO length:" + DailyChallengeWordGO.Length
        + ":" + arabicCharacterArray.Count);
    Debug.Log("arabicCharacterArray length:" + arabicCharacterArray.Count);
    if (arabicCharacterArray.Count == 0) {
      for (int i = 0; i < 10; i++) {
        if (PlayerPrefs.HasKey("arabicCharacterArray_" + i))
          arabicCharacterArray.Add(PlayerPrefs.GetString("arabicCharacterArray_" + i));
      }
    }
    Debug.Log("arabicCharacterArray length:" + arabicCharacterArray.Count);
    for (int i = 0; i < arabicCharacterArray.Count; i++) {
      Debug.Log("Daily Challenge English Word Found" + arabicCharacterArray[i]);
      for (int j = 0; j < fixedArabicLetters.Length; j++) {
        if (arabicCharacterArray[i].Equals(fixedArabicLetters[j])) {
            Debug.Log("get htis:Arabic/Letter_Arabic_" + (j + 1));
          DailyChallengeWordGO[i] = Instantiate(Resources.Load("Arabic/Letter_Arabic_" + (j + 1), typeof(GameObject))) as GameObject;
          DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        }
      }
    }
  }
  void LoadDailyChallengePrefabs_En() {
    DailyChallengeWordGO = new GameObject[dailyChallengeWord.Length];
    for (int i = 0; i <= dailyChallengeWord.Length - 1; i++) {
      Debug.Log("Daily Challenge English Word Found" + dailyChallengeWord[i]);
      switch (dailyChallengeWord[i]) {
      case 'A':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_A", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'B':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_B", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'C':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_C", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'D':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_D", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'E':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_E", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'F':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_F", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'G':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_G", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'H':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_H", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'I':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_I", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'J':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_J", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'K':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_K", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'L':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_L", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'M':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_M", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'N':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_N", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'O':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_O", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'P':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_P", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'Q':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_Q", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'R':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_R", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'S':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_S", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'T':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_T", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'U':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_U", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'V':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_V", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'W':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_W", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'X':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_X", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'Y':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_Y", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      case 'Z':
        DailyChallengeWordGO[i] = Instantiate(Resources.Load("English/Letter_Z", typeof(GameObject))) as GameObject;
        DailyChallengeWordGO[i].transform.GetComponent< MeshRenderer >().enabled = false;
        break;
      }
    }
  }
  public string GetDailyChallengeWord() {
    return dailyChallengeWord;
  }
  void Start() {
    infiniteObjectGenerator = InfiniteObjectGenerator.instance;
    guiManager = GUIManager.instance;
    dataManager = DataManager.instance;
    audioManager = AudioManager.instance;
    powerUpManager = PowerUpManager.instance;
    missionManager = MissionManager.instance;
    inputController = InputController.instance;
    cameraController = CameraController.instance;
    coinGUICollection = CoinGUICollection.instance;
    finalCloth = StoreViewCustomCharacter.instance;
    Application.runInBackground = runInBackground;
    activeCharacter = - 1;
    spawnCharacter();
    spawnChaseObject();
    gameLevel = PlayerPrefs.GetInt("GameLevel", 1);
    if (DataManager.instance.getTutorialState())
      showTutorial = true;
    Camera.main.GetComponent< AudioListener >().enabled = false;
    movingPigeon.SetActive(false);
    GetMe();
    if (FacebookCombo.isSessionValid())
      StartCoroutine(GUIManager.instance.GetFacebookFriendsData());
  }
  public void GetMe() {
    Debug.Log("GetMe:" + FacebookCombo.isSessionValid());
    if (FacebookCombo.isSessionValid()) {
      Debug.Log("GetMe");
      Facebook.instance.getMe((error, result) => {
        if (error != null)
          return;
        if (result == null)
          return;
        ProfileManager.instance.facebookId = result.id;
        ProfileManager.instance.profileName.GetComponent< Fix3dTextCS >().enabled = false;
        ProfileManager.instance.profileName.text = result.name;
        Facebook.instance.fetchProfileImageForUserId(result.id, (Texture2D tex) => {
            if (tex != null) {
                facebookPic = tex;
                Debug.Log("profile pic assigned");
            }
            return;
        });
        return;
      });
    }
  }
  public void GetFacebookProfile(bool showLeaderboard) {
    if (FacebookCombo.isSessionValid()) {
      StartCoroutine(SocialManager.instance.GetFacebookData(showLeaderboard));
      GetMe();
    }
  }
  public void StartCameraFly() {
  }
  IEnumerator StartStartupAnimation() {
    gameStartObj.SetActive(true);
    startupBoyBody.SetActive(true);
    startupBoyHead.SetActive(true);
    gameStartObj.GetComponent< GameCostume >().SetCharacterCostume();
    yield return null;
    gameStartObj.GetComponent< Animation >().Play("Entry");
    gameStartObj.GetComponent< Animation >().PlayQueued("Peep");
    yield return new WaitForSeconds(0.3f);
    GUIManager.instance.ActivateMainMenuPanel();
    yield return null;
    Camera.main.GetComponent< AudioListener >().enabled = true;
  }
  public void spawnCharacter() {
    if (character != null) {
      Destroy(character);
    }
    character = Instantiate(dataManager.getCharacterPrefab(0)) as GameObject;
    isCoinMagnetActivated = false;
    character.transform.FindChild("CoinMagnetTrigger").gameObject.SetActive(false);
    playerController = PlayerController.instance;
    playerController.init();
    if (onPlayerSpawn != null) {
      onPlayerSpawn();
    }
    Debug.Log("spawnCharacter:" + character.activeSelf);
  }
  void spawnChaseObject() {
    GameObject chaseObejct;
    if ((chaseObejct = dataManager.getChaseObjectPrefab()) != null) {
      chaseController = ((GameObject) Instantiate(chaseObejct)).GetComponent< ChaseController >();
    }
  }
  public void startGame(bool fromRestart) {
    Debug.Log("startGame:" + fromRestart);
    dataManager.ReAssignTotalCoins();
    PlayerController.instance.DeActivatePlayerBlink();
    bDisableControlsAfterCollision = false;
    instance._gamePaused = false;
    finalCloth.SetMatFirstTime();
    if (!fromRestart) {
      isCoinMagnetActivated = false;
      StartCoroutine(StartStartupAnimation());
      shouldPlayerRun = false;
      InfiniteObjectManager.instance.ResetRoadCurve();
      cameraController.SetCamPositionForPeep();
      infiniteObjectGenerator.startGame();
      playerController.reset();
      playerController.startGame();
      playerController.SetStartUpPositionAndRotation();
      if (chaseController != null)
        chaseController.startGame();
    } else {
      InfiniteObjectManager.instance.ResetRoadCurve();
      cameraController.SetCamPositionForPeep();
      infiniteObjectGenerator.startGame();
      playerController.reset();
      playerController.startGame();
      cameraController.startGame(fromRestart);
      Go(true);
    }
    ReviveUsedCount = 0;
    isgamepaused = false;
  }
  public void Go(bool fromRestart) {
    cameraController.StopITweenAnimation("CamSequence1");
    chaseController.startGame();
    gameStartObj.GetComponent< Animation >().Play("Other");
    StartCoroutine(GoAhead(fromRestart));
  }
  private IEnumerator GoAhead(bool fromRestart) {
    GameObject ch = GameObject.Find("StoreCharacter(Clone)");
    Debug.Log("GoAhead:1");
    if (!fromRestart) {
      Debug.Log("GoAhead:11");
      if (DataManager.instance.getSFXState()) {
        Debug.Log("GoAhead:22");
        AudioManager.instance.playSoundEffect(SoundEffects.BirdStealSound);
        Debug.Log("GoAhead:33");
      }
      yield return new WaitForSeconds(3.5f);
      Debug.Log("GoAhead:44");
      cameraController.RunSplinceAnimation("CamSequence2");
      Debug.Log("GoAhead:55");
      character.SetActive(true);
      Debug.Log("GoAhead:66");
      ch.transform.localScale = new Vector3(1f, 1f, 1f);
      Debug.Log("GoAhead:77");
      yield return new WaitForSeconds(0.75f);
      Debug.Log("GoAhead:88");
      gameStartObj.SetActive(false);
      Debug.Log("GoAhead:99");
      startupBoyBody.SetActive(false);
      Debug.Log("GoAhead:111");
      startupBoyHead.SetActive(false);
      Debug.Log("GoAhead:222");
      yield return new WaitForSeconds(0.75f);
      cameraController.StopITweenAnimation("CamSequence2");
    }
    ch.GetComponent< GameCostume >().SetCharacterCostume();
    Debug.Log("GoAhead:2");
    cameraController.StopITweenAnimation("CamSequence2");
    guiManager.showGUI(GUIState.InGame);
    cameraController.startGame(fromRestart);
    playerController.Run();
    Debug.Log("GoAhead:3");
    ChaseController.instance.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    ChaseController.instance.gameObject.transform.localPosition = new Vector3(1f, 1f, - 10f);
    Quaternion chaseQ = ChaseController.instance.gameObject.transform.localRotation;
    chaseQ.eulerAngles = new Vector3(0f, 0f, 0f);
    ChaseController.instance.gameObject.transform.localRotation = chaseQ;
    ChaseController.instance.ApplyRunAnimation();
    shouldPlayerRun = true;
    gameActive = true;
    Debug.Log("GoAhead:4");
    inputController.startGame();
    if (DataManager.instance.getMusicState())
      audioManager.playBackgroundMusic(true, audioManager.backgroundMusic_InGame);
    GUIManager.instance.playerindex = GUIManager.instance.GetNextFriend();
    guiManager.GetFriendsData();
    countdown1.SetActive(false);
    countdown2.SetActive(false);
    countdown3.SetActive(false);
    if (DataManager.instance.getSFXState())
      audioManager.playSoundEffect(SoundEffects.Stumble);
    yield return null;
  }
  public bool isGameActive() {
    return gameActive;
  }
  public void SetGameActive(bool bactive) {
    gameActive = bactive;
  }
  public void IncrementGameLevel() {
    gameLevel += 1;
    PlayerPrefs.SetInt("GameLevel", gameLevel);
    PlayerPrefs.Save();
  }
  public int GetGameLevel() {
    if (this.gameLevel ==  - 1) {
      return PlayerPrefs.GetInt("GameLevel", 1);
    } else {
      return gameLevel;
    }
  }
  public void toggleTutorial(bool flag) {
    showTutorial = flag;
    DataManager.instance.setTutorialState(flag);
  }
  public void obstacleCollision(ObstacleObject obstacle, Vector3 position) {
    if (Time.timeSinceLevelLoad - lastCollisionTime < 0.1f) {
      return;
    }
    string obstacleName = obstacle.name.ToLower();
    if (!powerUpManager.isPowerUpActive(PowerUpTypes.Invincibility) && !powerUpManager.isPowerUpActive(PowerUpTypes.SpeedIncrease) && !powerUpManager.isPowerUpActive(PowerUpTypes.HeadStart) && !powerUpManager.isPowerUpActive(PowerUpTypes.MegaHeadStart) && !powerUpManager.isPowerUpActive(PowerUpTypes.Revive) && !godMode && gameActive) {
      playerController.obstacleCollision(obstacle.getTransform(), position);
      Vector3 obstaclePositionForDir = obstacle.transform.position;
      Vector3 positionForDirectionCalc = position;
      if (!obstacleName.Contains("truck_open")) {
        obstaclePositionForDir.y = 0;
        positionForDirectionCalc.y = 0;
      }
      Vector3 dir = obstaclePositionForDir - positionForDirectionCalc;
      dir = dir.normalized;
      float posDual = Mathf.Abs(dir.x);
      if (dir.z <= 0.8f || posDual >= 0.1f) {
        lastCollisionTime = Time.timeSinceLevelLoad;
        PlayerController.instance.changeSlots(dir.x < 0);
        if (playerController.stumbleOnCollision(dir, obstacleName)) {
          GoogleAnalyticsV3.instance.LogEvent("AverageStumble", "Count", "=", stubmleCount++);
          if (DataManager.instance.getSFXState()) {
            audioManager.playSoundEffect(SoundEffects.Stumble);
          }
          chaseController.approach();
          return;
        }
      }
      dataManager.obstacleCollision();
      if (obstacleName.Contains("pipe") || obstacleName.Contains("taxi") || obstacleName.Contains("humvee") || obstacleName.Contains("truck") || obstacleName.Contains("bridgepillar") || obstacleName.Contains("woodblock") || obstacleName.Contains("minivan") || obstacleName.Contains("car") || obstacleName.Contains("barricade") || obstacleName.Contains("barbedwire") || obstacleName.Contains("dumpster") || obstacleName.Contains("manholeright") || obstacleName.Contains("manholeleft")) {
        gameOver(obstacle.isJump ? GameOverType.Collision : GameOverType.Trip, true, obstacle, true);
      } else if (dataManager.getCollisionCount() == playerController.maxCollisions) {
        gameOver(obstacle.isJump ? GameOverType.Collision : GameOverType.Trip, true, obstacle, true);
      } else if (playerController.maxCollisions == 0 && chaseController != null) {
        if (chaseController.isVisible()) {
          gameOver(obstacle.isJump ? GameOverType.Collision : GameOverType.Trip, true, obstacle, true);
        } else {
          chaseController.approach();
        }
      }
      if (DataManager.instance.getSFXState()) {
        switch (obstacle.name) {
        case "13_PassatCar(Clone)":
        case "5_MovingTaxi(Clone)":
          audioManager.playSoundEffect(SoundEffects.CarCrash);
          break;
        case "18_PassatCarWhite(Clone)":
        case "4_Humvee(Clone)":
        case "14_Minivan(Clone)":
        case "10_Truck_Open(Clone)":
        case "10_Truck_Closed(Clone)":
          if (DataManager.instance.getSFXState())
            audioManager.playSoundEffect(SoundEffects.TruckCrash);
          break;
        case "1_Barricade_A(Clone)":
        case "1_Barricade_B(Clone)":
        case "1_Barricade_C(Clone)":
          if (DataManager.instance.getSFXState())
            audioManager.playSoundEffect(SoundEffects.BarrigadeCrash);
          break;
        default:
          if (DataManager.instance.getSFXState())
            audioManager.playSoundEffect(SoundEffects.ObstacleCollisionSoundEffect);
          break;
        }
      }
    }
  }
  public int coinCollected() {
    int coinIncrement = powerUpManager.isPowerUpActive(PowerUpTypes.DoubleCoin) ? 2 : 1;
    if (DataManager.instance.getSFXState())
      audioManager.playSoundEffect(SoundEffects.NanCollected);
    return coinIncrement;
  }
  public int megaCoinCollected() {
    int coinIncrement = 100;
    DataManager.instance.IncrementTotalMegaNaansCollected();
    if (DataManager.instance.getSFXState())
      audioManager.playSoundEffect(SoundEffects.DoubleNan);
    return coinIncrement;
  }
  public void coinCollected(int coinValue) {
    dataManager.addToCoins(coinValue);
  }
  public void activatePowerUp(PowerUpTypes powerUpType, bool activate) {
    if (activate) {
      playerController.activatePowerUp(powerUpManager.getActivePowerUp(), false);
      powerUpManager.deactivatePowerUp();
      if (powerUpType == PowerUpTypes.MegaHeadStart) {
        powerUpManager.activatePowerUpHeadStart(powerUpType, DataManager.instance.GetMegaHeadStartPowerupDistance());
      } else if (powerUpType == PowerUpTypes.HeadStart) {
        powerUpManager.activatePowerUpHeadStart(powerUpType, DataManager.instance.GetHeadStartPowerupDistance());
      } else {
        powerUpManager.activatePowerUp(powerUpType);
      }
    }
    playerController.activatePowerUp(powerUpType, activate);
    if (powerUpType == PowerUpTypes.MegaCoin) {
      guiManager.activatePowerUp(powerUpType, activate, 0.05f);
    } else {
      guiManager.activatePowerUp(powerUpType, activate, dataManager.getPowerUpLength(powerUpType));
    }
  }
  private void ShowRevive(GameOverType gameOverType, bool waitForFrame, ObstacleObject obstacle = null, bool showRevive = true) {
    GUIManager.instance.pauseButton.SetActive(false);
    CameraController.instance.isShaking = false;
    instance.isReviveActive = true;
    ReviveHave.text = "X" + DataManager.instance.GetReviveCount();
    switch (ReviveUsedCount) {
    case 0:
      ReviveNeed.text = "X1";
      ReviveNeedCount = 1;
      break;
    case 1:
      ReviveNeed.text = "X2";
      ReviveNeedCount = 2;
      break;
    case 2:
      ReviveNeed.text = "X4";
      ReviveNeedCount = 4;
      break;
    case 3:
      ReviveNeed.text = "X8";
      ReviveNeedCount = 8;
      break;
    case 4:
      ReviveNeed.text = "X10";
      ReviveNeedCount = 10;
      break;
    }
    gameActive = false;
    GUIManager.instance.ToggleRevivePanel(true);
    reviveShownTime = Time.time;
  }
  IEnumerator ActivatedRevive() {
    Debug.Log("ActivatedRevive");
    PlayerController.instance.playerAnimation.DisableHoldOnCatch();
    PlayerController.instance.playerAnimation.DisableBackwardDeath();
    GoogleAnalyticsV3.instance.LogEvent("Revive", "Used", "=", (long) DataManager.instance.GetCumulativeDistanceMovedForMission());
    instance.pauseGame(false, false, false);
    GUIManager.instance.ToggleRevivePanel(false);
    activatePowerUp(PowerUpTypes.Revive, true);
    DataManager.instance.UpdateReviveCount( - ReviveNeedCount);
    ReviveUsedCount += 1;
    gameActive = true;
    isReviveActive = false;
    bDisableControlsAfterCollision = false;
    chaseController.bGameOver = false;
    shouldPlayerRun = true;
    PlayerController.instance.bDeathAnimatPlaying = false;
    PlayerController.instance.StartIdleAnim();
    PlayerController.instance.SetPlayerRunAnimation();
    chaseController.ApplyRunAnimation();
    chaseController.ResetApproachTime();
    GUIManager.instance.pauseButton.SetActive(true);
    PlayerController.instance.playerAnimation.setRunSpeed(1, 1);
    yield return null;
  }
  public void ActivateRevive() {
    StartCoroutine(ActivatedRevive());
  }
  public void RemoveRevive(GameOverType gameOverType, bool waitForFrame, ObstacleObject obstacle = null, bool showRevive = true) {
    if (isReviveActive) {
      instance.pauseGame(false, false, false);
      GUIManager.instance.ToggleRevivePanel(false);
      gameOver_2(gameOverType);
    }
  }
  public void gameOver(GameOverType gameOverType, bool waitForFrame, ObstacleObject obstacle = null, bool showRevive = true) {
    Revive_GameoverType = gameOverType;
    reviveWaitForFrame = waitForFrame;
    reviveObstacle = obstacle;
    bDisableControlsAfterCollision = true;
    PlayerController.instance.activatePowerUp(powerUpManager.getActivePowerUp(), false);
    if (obstacle != null)
      GoogleAnalyticsV3.instance.LogEvent("DeathByObstacles", "Colliding element", obstacle.name.ToLower(), (long) (dataManager.GetCumulativeDistanceMovedForMission() / 500));
    if (obstacle != null && gameActive) {
      MovingObstacleObject movingObstacle = obstacle.GetComponent< MovingObstacleObject >();
      if (movingObstacle != null && movingObstacle.isMoving()) {
        playerController.playerAnimation.PlayCarCrash();
        PlayerController.instance.bDeathAnimatPlaying = false;
      } else {
        chaseController.bGameOver = true;
        playerController.playerAnimation.PlayBackwardDeath();
        PlayerController.instance.bDeathAnimatPlaying = true;
        chaseController.gameOver(gameOverType, obstacle);
      }
    }
    if (showRevive) {
      ShowRevive(gameOverType, waitForFrame, obstacle, showRevive);
    } else {
      if (waitForFrame) {
        gameOver_2(gameOverType);
      }
    }
  }
  public void gameOver_2(GameOverType gameOverType) {
    playerController.gameOver(gameOverType, null, false);
    inputController.gameOver();
    coinGUICollection.gameOver();
    dataManager.gameOver();
    missionManager.gameOver();
    if (DataManager.instance.getMusicState())
      audioManager.playBackgroundMusic(true, audioManager.backgroundMusic_Menu);
    guiManager.gameOver();
    cameraController.gameOver(gameOverType);
    GoogleAnalyticsV3.instance.LogEvent("AverageMetersRun", "Meters", "=", (long) dataManager.GetCumulativeDistanceMovedForMission());
    GoogleAnalyticsV3.instance.LogEvent("AverageCoinsRun", "Coins", "=", (long) dataManager.getLevelCoins());
    GoogleAnalyticsV3.instance.LogEvent("DeathByMeters", "Distance", "=", (long) (dataManager.GetCumulativeDistanceMovedForMission() / 500));
    GoogleAnalyticsV3.instance.LogEvent("CoinsCollectedByMeters", "Coins Collected", dataManager.getLevelCoins().ToString(), (long) (dataManager.GetCumulativeDistanceMovedForMission() / 500));
    if (MissionManager.instance.isAnyMissionCompletedInThisRun()) {
      guiManager.showGUI(GUIState.MissionComplete);
    } else {
      guiManager.showGUI(GUIState.EndGame);
    }
    AdBuddizBinding.ShowAd();
    missionManager.SetAnyMissionCompletedInThisRun(false);

    guiManager.endGameScore.GetComponent< ScoreAnimation >().enabled = true;
    guiManager.endGameCoins.GetComponent< CoinsRollingAnimation >().enabled = true;
    if (dataManager.isHighScore) {
      FacebookUserData.Playerpoints = dataManager.getHighScore();
      if (FacebookCombo.isSessionValid()) {
        StartCoroutine(SocialManager.instance.SetFacebookData());
        StartCoroutine(UpdateFriendsData());
        if (FacebookCombo.getSessionPermissions().Contains("publish_actions")) {
          Facebook.instance.postScore(dataManager.getHighScore(), null);
        }
      }
    }
    PlayerController.instance.playerAnimation.DisableHoldOnCatch();
    PlayerController.instance.playerAnimation.setRunSpeed(1, 1);
  }
  IEnumerator UpdateFriendsData() {
    yield return new WaitForSeconds(3);
    if (FacebookCombo.isSessionValid()) StartCoroutine(GUIManager.instance.GetFacebookFriendsData());
  }
  public void restartGame(bool start) {
    if (gamePaused) {
      if (onPauseGame != null)
        onPauseGame(false);
      gameOver(GameOverType.Quit, false, null, false);
    }
    isgamepaused = false;
    CoinGUICollection.instance.gameOver();
    dataManager.reset();
    infiniteObjectGenerator.reset();
    powerUpManager.reset();
    playerController.reset();
    cameraController.reset();
    infiniteObjectGenerator.readyFromReset();
    if (chaseController != null)
      chaseController.reset();
    showTutorial = dataManager.getTutorialState();
    if (showTutorial) {
      infiniteObjectGenerator.showStartupObjects(true);
    } else if (!infiniteObjectGenerator.showStartupObjects(false)) {
      infiniteObjectGenerator.spawnObjectRun(false);
    }
    InfiniteObjectManager.instance.init();
    playerController.startGame();
    chaseController.Snooze();
    startGame(start);
  }
  public void backToMainMenu(bool restart) {
    if (gamePaused) {
      if (onPauseGame != null)
        onPauseGame(false);
      gameOver(GameOverType.Quit, false, null, false);
    }
    if (restart) {
      restartGame(false);
    } else {
      StartCoroutine(StartGame());
    }
    guiManager.showGUI(GUIState.MainMenu);
    gameActive = false;
  }
  IEnumerator StartGame() {
    yield return null;
    restartGame(false);
  }
  public void showStore(bool show) {
    if (!show)
      spawnCharacter();
    character.transform.ActiveRecursively(! show);
  }
  public void RevivePanel_Show() {
    if (GUIManager.instance.isReviveUsed) {
      GUIManager.instance.TogglePauseMenu(false);
      isReviveActive = true;
      gameOver(Revive_GameoverType, reviveWaitForFrame, reviveObstacle);
      guiManager.isReviveUsed = false;
    }
  }
  public void pauseGame(bool pause, bool showPauseMenu = true, bool showCountdown = false) {
    if (showPauseMenu)
      guiManager.showGUI(pause ? GUIState.Pause : GUIState.InGame);
    if (DataManager.instance.getMusicState()) {
      if (pause
          && ! instance.isReviveActive) {
        audioManager.playBackgroundMusic(true, audioManager.Pause);
      } else if (! pause
          && ! instance.isReviveActive) {
        audioManager.playBackgroundMusic(true, audioManager.backgroundMusic_InGame);
      }
    }
    if (! showCountdown) {
      _gamePaused = pause;
      if (onPauseGame != null) {
        onPauseGame(pause);
      }
      inputController.enabled = ! pause;
      gamePaused = pause;
    } else {
      StartCoroutine(ShowCountdownAndThenUnpause(pause));
    }
  }
  IEnumerator ShowCountdownAndThenUnpause(bool pause) {
    GUIManager.instance.pauseButton.SetActive(false);
    GUIManager.instance.ToggleCountdownPanel(true);
    Debug.Log("ShowCountdownAndThenUnpause:" + pause);
    instance.countdown1.SetActive(false);
    instance.countdown2.SetActive(false);
    instance.countdown3.SetActive(true);
    yield return new WaitForSeconds(1f);
    instance.countdown1.SetActive(false);
    instance.countdown2.SetActive(true);
    instance.countdown3.SetActive(false);
    yield return new WaitForSeconds(1f);
    instance.countdown1.SetActive(true);
    instance.countdown2.SetActive(false);
    instance.countdown3.SetActive(false);
    yield return new WaitForSeconds(1f);
    instance.countdown1.SetActive(false);
    instance.countdown2.SetActive(false);
    instance.countdown3.SetActive(false);
    GUIManager.instance.ToggleCountdownPanel(false);
    GUIManager.instance.pauseButton.SetActive(true);
    _gamePaused = pause;
    if (onPauseGame != null) {
      onPauseGame(pause);
    }
    inputController.enabled = ! pause;
    gamePaused = pause;
  }
  public void upgradePowerUp(PowerUpTypes powerUpType) {
    int cost = dataManager.getPowerUpCost(powerUpType);
    if (dataManager.GetTotalCoins() < cost) {
      return;
    }
    dataManager.upgradePowerUp(powerUpType);
    dataManager.adjustTotalCoins( - cost);
    dataManager.SpentCoinOnShopping(cost);
  }
  public void selectCharacter(int character) {
    int cost = dataManager.getCharacterCost(character);
    cost =  - 1;
    if (cost ==  - 1) {
      if (dataManager.getSelectedCharacter() != character) {
        dataManager.setSelectedCharacter(character);
      }
    }
  }
  public void purchaseCharacter(int character) {
    int cost = dataManager.getCharacterCost(character);
    if (dataManager.GetTotalCoins() < cost) {
      return;
    }
    dataManager.purchaseCharacter(character);
    dataManager.setSelectedCharacter(character);
    dataManager.adjustTotalCoins( - cost);
    dataManager.SpentCoinOnShopping(cost);
  }
  void OnApplicationPause(bool pauseStatus) {
    if (gameActive && ! this._gamePaused) {
      Application.runInBackground = false;
      StartCoroutine (LoadPauseMenu());
    }
  }
  IEnumerator LoadPauseMenu() {
    yield return new WaitForSeconds(0.03f);
    instance.pauseGame(false, true, false);
    GUIManager.instance.TogglePauseMenu(false);
    GUIManager.instance.pausePanel.GetComponent< Animation >().enabled = false;
    instance.pauseGame(true, true, false);
    GUIManager.instance.TogglePauseMenu(true);
  }
  void OnApplicationFocus(bool paused) {
    if (!paused) {
      if (gameActive) {
        float scoreTotal = dataManager.score;
        int coinsTotal = dataManager.levelCoins;
        if (scoreTotal > 0) {
          dataManager.SetScoreOnPause((int) dataManager.score);
        }
        if (coinsTotal > 0) {
          dataManager.SetCoinsOnPause(dataManager.levelCoins);
        }
      }
    } else {
      if (gameActive) {
        dataManager.levelCoins = dataManager.GetCoinsOnPause();
        dataManager.score = dataManager.GetScoreOnPause();
      }
    }
    if (gameActive && ! this._gamePaused) {
      Application.runInBackground = false;
      StartCoroutine(LoadPauseMenu());
    }
  }
  public void showSettings() {
    guiManager.showGUI(GUIState.Settings);
  }
  void Update() {
    if (instance.isReviveActive) {
      float secsRevesTime = Time.time - reviveShownTime;
      if (secsRevesTime < 3) {
        GameObject tempObj = GameObject.Find("ReviveBg");
        if (tempObj) {
          tempObj.GetComponent< UISlider >().value = 1 - secsRevesTime / 3;
        }
      } else {
        RemoveRevive(Revive_GameoverType, false, reviveObstacle, false);
      }
    }
    if (instance.isDailyChallengeOn) {
      if (dailyChallengeWord.Length > 0 && DataManager.instance.GetActiveDailyChallengePickedUpWord().Length == dailyChallengeWord.Length) {
        DataManager.instance.SetActiveDailyChallengePickedUpWord(DataManager.instance.GetActiveDailyChallengePickedUpWord());
        isDailyChallengeOn = false;
        // daily Challenge finished successfully
        DataManager.instance.SetIsDailyChallengeCompleted(true);
        NextDailyChallenge = true;
        guiManager.ShowMissionNotification();
        guiManager.missionNotificationText.text = "Daily Challenge Completed";
      }
    }
  }
  public IEnumerator SendFeedback() {
    responseStatus = false;
    wwwRequest.WWWRequest wwwR = GameObject.Find("WWWRequest").GetComponentInChildren< wwwRequest.WWWRequest >();
    Dictionary< string, string > postData = new Dictionary< string, string >();
    postData.Add("message", FeedbackMesssage.text);
    var JSONString = MiniJSON.Json.Serialize(postData);
    Dictionary< string, string > post = new Dictionary< string, string >();
    post.Add("data", JSONString);
    post.Add("auth", DataManager.CreateSignature(JSONString));
    yield return wwwR.POST_Feedback("http://api.game-backend.example/version101/Feedback", post);
  }
  public void AccessFeedbackData(string jsonString) {
    JSONObject data = new JSONObject(jsonString);
    parseJSONData(data);
  }
  string key;
  string responseString;
  public bool responseStatus;
  void parseJSONData(JSONObject obj) {
    switch (obj.type) {
    case JSONObject.Type.OBJECT:
      for (int i = 0; i < obj.list.Count; i++) {
        key = obj.keys[i];
        JSONObject j = obj.list[i];
        parseJSONData(j);
      }
      break;
    case JSONObject.Type.ARRAY :
      if (key == "ArChars") {
        for (int i = 0; i < 10; i++) {
          if (PlayerPrefs.HasKey("arabicCharacterArray_" + i))
            PlayerPrefs.DeleteKey("arabicCharacterArray_" + i);
        }
        for (int i = 0; i < obj.list.Count; i++) {
          arabicCharacterArray.Add(obj.list[i].str);
          Debug.Log("Adding:" + obj.list[i].str);
          PlayerPrefs.SetString("arabicCharacterArray_" + i, obj.list[i].str);
        }
      }
      break;
    case JSONObject.Type.STRING :
      Debug.Log("String Key = " + key);
      if (key == "message") {
        responseString = obj.str;
      }
      if (key.Equals("status")) {
        responseString = obj.str;
      }
      if (key == "EnString" && ((LanguageSelectionType) DataManager.instance.getLanguage()).ToString() == LanguageSelectionType.English.ToString()) {
        dailyChallengeWord = obj.str.ToUpper();
        Debug.Log("word = " + dailyChallengeWord + "len = " + dailyChallengeWord.Length);
        DataManager.instance.SetActiveDailyChallengeWord_En(dailyChallengeWord);
        DataManager.instance.SetActiveDailyChallengePickedUpWord(string.Empty);
      }
      if (key == "ArString" && ((LanguageSelectionType) DataManager.instance.getLanguage()).ToString() == LanguageSelectionType.Arabic.ToString()) {
        dailyChallengeWord = obj.str.ToUpper();
        Debug.Log("word = " + dailyChallengeWord + "len = " + dailyChallengeWord.Length);
        DataManager.instance.SetActiveDailyChallengeWord_Ar(dailyChallengeWord);
        DataManager.instance.SetActiveDailyChallengePickedUpWord(string.Empty);
      }
      if (key.Equals("ChallengeDate")) {
        DataManager.instance.SetActiveDailyChallengeDate(obj.str);
      }
      break;
    case JSONObject.Type.NUMBER:
      break;
    case JSONObject.Type.BOOL :
      if (key.Equals("status")) {
        responseStatus = obj.b;
      }
      break;
    case JSONObject.Type.NULL:
      break;
    }
  }
  public delegate void PauseHandler(bool paused);
  public delegate void PlayerSpawnHandler();
}

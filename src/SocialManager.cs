/*
 * Talks to the game backend for leaderboard and weekly challenge data, posts score updates, and
 * parses the JSON replies into the static FacebookUserData tables. Each request coroutine
 * serializes its fields to JSON, signs that exact string with DataManager.CreateSignature, posts
 * both as form fields, and polls the request every three seconds until it finishes. The recursive
 * walkers accessData_LB and accessData_WC share the key field and the list flags in
 * FacebookUserData to decide which table a value belongs to. They also start picture downloads,
 * whose finish counters raise the matching PicsLoaded flags. Awake must run before other code uses
 * the static instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class SocialManager : MonoBehaviour
{
    private bool _hasPublishPermission = false;
    private bool _hasPublishActions = false;
    /// <summary>
    /// Set in Awake; the coroutines and parsers reach shared state through it, so it is null until
    /// this component has awoken.
    /// </summary>
    public static SocialManager instance = null;

    /// <summary>
    /// Put in a picture slot while its download is pending, and left there when the download fails.
    /// </summary>
    public Texture defaultProfilePic;
  
	public bool DataRetrived = false;
    /// <summary>
    /// Cleared when a weekly challenge request starts and set by ParseUserInfo_WC once the reply
    /// has been walked, so other code can poll it to know the tables are complete.
    /// </summary>
    public bool isWeeklyChallengeParsingDone = false;
    /// <summary>
    /// Cleared at the start of GetFacebookData and around the leaderboard parse; GetFacebookData
    /// opens the leaderboards only if this is true when the response has finished.
    /// </summary>
    public bool isLeaderboardsParsingDone = false;
    /// <summary>
    /// Last object member name seen by the recursive walkers. Arrays and scalar values have no name
    /// of their own, so they are classified by whatever key was read just before them; this field
    /// carries that context down the recursion.
    /// </summary>
    string key;
    /// <summary>
    /// Each of these four arrays has twenty slots, and HasSlot checks parse indexes against their
    /// lengths, which caps every parsed list at twenty entries; the twenty-first record is skipped
    /// and its count stays at 20.
    /// </summary>
    public Texture[] globalProfilePics = new Texture[20];
    public Texture[] localProfilePics = new Texture[20];
    public Texture[] playersProfilePics_WC = new Texture[20];
    public Texture[] winnersProfilePics_WC = new Texture[20];
   /// <summary>
    /// To check if LocalPicsLoaded or not.
    /// </summary>
    public bool LocalPicsLoaded = false;
    /// <summary>
    /// To check if globalpropic loaded or not.
    /// </summary>
    public bool GlobalPicsLoaded = false;
    /// <summary>
    /// Set by the weekly challenge picture loaders once their finish counters reach the player and
    /// winner counts.
    /// </summary>
    public bool PlayerPicsLoaded_WC = false;
    public bool WinnerPicsLoaded_WC = false;
    /// <summary>
    /// For counting number of local friends pics loaded.
    /// </summary>
    public int LocalProfilePiCounter = 0;
    /// <summary>
    /// For counting number of global friends pics loaded.
    /// </summary>
    public int GlobalProfilePicCounter = 0;
    /// <summary>
    /// Count finished weekly challenge downloads, success or failure; reset to 0 by
    /// GetWeeklyChallengeData before a new reply arrives.
    /// </summary>
    public int playerProfilePiCounter_WC = 0;
    public int winnerProfilePicCounter_WC = 0;
    /// <summary>
    /// For holding the FacebookUserData class reference
    /// </summary>
    FacebookUserData Facebookuser = new FacebookUserData();

    /// <summary>
    /// Resets the weekly challenge flags and counters before the request, so completion state left
    /// from the last reply isn't read as fresh. Parsing is not done here: POSTForWeeklyChallege
    /// starts its own coroutine that parses on success, so this coroutine only tells its caller
    /// when the transfer has ended.
    /// </summary>
    public IEnumerator GetWeeklyChallengeData()
    {
        PlayerPicsLoaded_WC = false;
        WinnerPicsLoaded_WC = false;
        playerProfilePiCounter_WC = 0;
        winnerProfilePicCounter_WC = 0;

        isWeeklyChallengeParsingDone = false;

        wwwRequest.WWWRequest request = GameObject.Find("WWWRequest").GetComponentInChildren<wwwRequest.WWWRequest>();
        Dictionary<string, string> post = new Dictionary<string, string>();
        // The stored player id is kept as a float in PlayerPrefs; when absent it is sent as 0.
        post.Add("id", PlayerPrefs.GetFloat("PlayerID", 0).ToString());
        string AccessToken=FacebookCombo.getAccessToken();
        post.Add("accessToken", AccessToken);
        post.Add("lang", "en");
        // The signature covers this exact JSON text, which is then sent unchanged as the data
        // field with the signature as auth; editing data after signing would break the pairing.
        string JSONString = Json.Serialize(post);

		string Signature = DataManager.CreateSignature(JSONString);

        // The outer form holds only the signed payload and its signature, in place of the plain
        // fields.
        post = new Dictionary<string, string>();
		
        post.Add("data", JSONString);
        post.Add("auth", Signature);

		WWW response = POSTForWeeklyChallege("https://api.game-backend.example/version101/WeeklyChallengeStats", post);

        // Polls every three seconds, so the caller may resume up to three seconds after the
        // transfer actually finishes.
        while (!response.isDone)
        {
            yield return new WaitForSeconds(3);
        }
        yield return response;
    }

    /// <summary>
    /// Returns the WWW right after starting it, before it completes, while WaitForRequest runs
    /// alongside and parses the reply; callers must check isDone rather than read the text at once.
    /// </summary>
    public WWW POSTForWeeklyChallege(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
        Debug.Log("b4 returing www::"+www.isDone);
        return www;
    }

    /// <summary>
    /// Waits for the transfer, then passes a successful body to ParseUserInfo_WC; on error it only
    /// logs, so isWeeklyChallengeParsingDone stays false and the loading panel is not hidden.
    /// </summary>
    private IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
            instance.ParseUserInfo_WC(www.text);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }    
    } 

    //get Facebook data
	public IEnumerator GetFacebookData(bool showLeaderboard)
    {   
   	 		instance.isLeaderboardsParsingDone = false;
        Debug.Log("GetFacebookData:" + showLeaderboard);
        wwwRequest.WWWRequest request = GameObject.Find("WWWRequest").GetComponentInChildren<wwwRequest.WWWRequest>();
        Dictionary<string, string> post = new Dictionary<string, string>();
        
        post.Add("apId", "YOUR_FACEBOOK_APP_ID");
        post.Add("packageName", "com.calrinor.runner");
        string AccessToken=FacebookCombo.getAccessToken();
		post.Add("accessToken", AccessToken);
        post.Add("lang", "en");
        Debug.LogError("AccessToken:" + (string.IsNullOrEmpty(AccessToken) ? "empty" : "set"));
        string JSONString = Json.Serialize(post);

		string Signature = DataManager.CreateSignature(JSONString);

        post = new Dictionary<string, string>();
		post.Add("data", JSONString);
        post.Add("auth", Signature);

		WWW response = request.POST("https://api.game-backend.example/version101/Facebook", post, null);

        while (!response.isDone)
        {
            yield return new WaitForSeconds(3);
        }
        yield return response;

        Debug.Log("Leaderboard Bool =" + showLeaderboard);
        // Both the login status read from the reply and the parse flag must be set, or the error
        // pop-up is shown instead; friends data is fetched only when the session is also valid.
        if (showLeaderboard)
        {
            Debug.Log("hahaha1");
            if (GUIManager.instance.leaderBoardFromGame)
            {
                Debug.Log("hahaha2");
                if (FacebookUserData.isLoggedin && isLeaderboardsParsingDone)
                {
                    Debug.Log("hahaha3:FacebookCombo.isSessionValid():" + FacebookCombo.isSessionValid());
                    
                    GUIManager.instance.ShowLeaderboards();
                    if (FacebookCombo.isSessionValid())
                    {
                        Debug.Log("Fetching Facebookfriendsdata");
                        StartCoroutine(GUIManager.instance.GetFacebookFriendsData());
                    }
                }
                else
                {
                    GUIManager.instance.ShowErrorPopUp();
                }
            }
            
        }
    }

    //Setting Facebook scores	 
    public IEnumerator SetFacebookData()
    {
        // Sends the stored high score for the saved player id as a signed payload; the reply is
        // not read, and the coroutine just ends once the transfer is done.
        wwwRequest.WWWRequest Feed = GameObject.Find("WWWRequest").GetComponentInChildren<wwwRequest.WWWRequest>();
        Dictionary<string, string> AddData = new Dictionary<string, string>();
		AddData.Add("id", PlayerPrefs.GetFloat("PlayerID",0).ToString());
		AddData.Add("lang","en");
		AddData.Add("point", DataManager.instance.getHighScore().ToString());
        string JSONString = Json.Serialize(AddData);
        
        string Signature = DataManager.CreateSignature(JSONString);
        
        AddData = new Dictionary<string, string>();
        AddData.Add("data", JSONString);
        AddData.Add("auth", Signature);
        
        WWW response = Feed.POST("http://api.game-backend.example/version101/UpdatePoints", AddData, null);
        while (!response.isDone)
        {
            Debug.Log(response.progress.ToString());
            yield return new WaitForSeconds(3);
        }
        yield return response;
    }

    //Setting Facebook Scores Weekly Challenge
    public IEnumerator UpdateWeeklyChallengePoints()
    {
        // Same signed post as SetFacebookData, but sends getScore(false) to the weekly challenge
        // endpoint instead of the high score.
        wwwRequest.WWWRequest Feed = GameObject.Find("WWWRequest").GetComponentInChildren<wwwRequest.WWWRequest>();
        Dictionary<string, string> AddData = new Dictionary<string, string>();
        AddData.Add("id", PlayerPrefs.GetFloat("PlayerID", 0).ToString());
        AddData.Add("lang", "en");
        AddData.Add("point", DataManager.instance.getScore(false).ToString());
        string JSONString = Json.Serialize(AddData);
        
        string Signature = DataManager.CreateSignature(JSONString);
        
        AddData = new Dictionary<string, string>();
        AddData.Add("data", JSONString);
        AddData.Add("auth", Signature);
        
        WWW response = Feed.POST("http://api.game-backend.example/version101/WCPointsUpdate", AddData, null);
        while (!response.isDone)
        {
            Debug.Log(response.progress.ToString());
            yield return new WaitForSeconds(3);
        }
        Debug.Log("response done");
        yield return response;

    }

    /// <summary>
    /// Registers the singleton before any Start runs, since the coroutines and parsers reach this
    /// object through instance.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        FacebookCombo.init();
    }

    //Parsing the game data
    public void ParseUserInfo_LB(string jsonString)
    {
      	// Clears the leaderboard counts and list flags so the walk starts at index 0 outside any
      	// list, then walks the reply and raises isLeaderboardsParsingDone. Only counts are reset;
      	// old names and pictures stay in the tables until overwritten.
      	FacebookUserData.Global_Friends = 0;
      	FacebookUserData.Local_Friends = 0;
      	FacebookUserData.isGlobalList = false;
      	FacebookUserData.isFriendList = false;
	  
      	JSONObject j = new JSONObject(jsonString);
		isLeaderboardsParsingDone = false;
	  	accessData_LB(j);
      	isLeaderboardsParsingDone = true;
    }

    //Parsing Weekly challenges info
    public void ParseUserInfo_WC(string jsonString)
    {
        // Also resets the leaderboard counts and flags, so they read 0 after a weekly challenge
        // parse. After the walk it marks parsing done and hides the loading panel.
        Debug.Log("111111111111jsonString:" + jsonString);
        FacebookUserData.Global_Friends = 0;
        FacebookUserData.Local_Friends = 0;
        FacebookUserData.isGlobalList = false;
        FacebookUserData.isFriendList = false;
        FacebookUserData.WinnersCount_WC = 0;
        FacebookUserData.playersCount_WC = 0;
        FacebookUserData.isWinnersList_WC = false;
        FacebookUserData.isPlayersList_WC = false;
        JSONObject j = new JSONObject(jsonString);
        accessData_WC(j);

        Debug.Log("Parsing done:" + FacebookUserData.playersCount_WC + ":" + FacebookUserData.WinnersCount_WC);
        isWeeklyChallengeParsingDone = true;
       GUIManager.instance.ShowLoadingPanel(false);
    }

    //Load Global Profile Pic
    IEnumerator LoadGlobalProfilePic(string url, int index)
    {
        // Fills the slot with the default picture first so the UI has something during the
        // download, and keeps it on error. The counter rises after each finish, success or not.
        // The parse that started these downloads runs to its end before any of them resumes, so
        // Global_Friends is already final when compared. With 3 records, the third finished
        // download makes 3 >= 3 and sets GlobalPicsLoaded.
        WWW www = new WWW(url);
        globalProfilePics[index] = defaultProfilePic;
		yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
        }
        else
        {
            globalProfilePics[index] = www.texture;
        }
        
        // Waits one more frame after storing the texture before counting it as finished.
        yield return null;
        GlobalProfilePicCounter++;
        if (instance.GlobalProfilePicCounter >= FacebookUserData.Global_Friends)
        {
            GlobalPicsLoaded = true;
        }
    }

    //Load Local Profile Pic
    IEnumerator LoadLocalProfilePic(string url, int index)
    {
        // Same flow as LoadGlobalProfilePic for the friends table, completing against
        // Local_Friends.
        WWW www = new WWW(url);
        localProfilePics[index] = defaultProfilePic;
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
        }
        else
        {
            localProfilePics[index] = www.texture;
        }
        yield return null;
        LocalProfilePiCounter++;
        if (instance.LocalProfilePiCounter >= FacebookUserData.Local_Friends)
        {
            LocalPicsLoaded = true;
        }
    }

      //Load Player Profile Pic
	IEnumerator LoadPlayerProfilePic_WC(string url, int index)
	{
        // Same flow for weekly challenge players, completing against playersCount_WC.
        WWW www = new WWW(url);
        playersProfilePics_WC[index] = defaultProfilePic;
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
        }
        else
        {
            playersProfilePics_WC[index] = www.texture;
        }
		yield return null;
		playerProfilePiCounter_WC++;

		if(playerProfilePiCounter_WC >= FacebookUserData.playersCount_WC)
		{
			PlayerPicsLoaded_WC = true;
		}
	}

	//Load Winner Profile Pic
	IEnumerator LoadWinnerProfilePic_WC(string url, int index)
	{
        // Same flow for last week's winners, completing against WinnersCount_WC.
        WWW www = new WWW(url);
        winnersProfilePics_WC[index] = defaultProfilePic;
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
        }
        else
        {
            winnersProfilePics_WC[index] = www.texture;
        }
        yield return null;
        winnerProfilePicCounter_WC++;
        if (instance.winnerProfilePicCounter_WC >= FacebookUserData.WinnersCount_WC)
        {
            WinnerPicsLoaded_WC = true;
        }
    }

    /// <summary>
    /// True only when index lies in 0..Length-1 of a non-null array. Parsers pass the current
    /// count, so with 20 slots an index of 20 returns false and that record's fields are dropped.
    /// </summary>
    private static bool HasSlot(int index, Texture[] slots)
    {
        return slots != null && index >= 0 && index < slots.Length;
    }

    //Accesing the game data to check and filter info
    void accessData_WC(JSONObject obj)
    {
        // Walks the parsed reply depth first. Object members set key before recursing, and array
        // elements are classified by the key that named the array: Players sets the players flag,
        // LastWeeksWinner sets the winners flag, and with neither set a value belongs to the
        // signed-in user. Within a record, values are written at the current count and points
        // advances it, so points must come last in each record or later fields land in the next
        // slot.
        switch (obj.type)
        {
            case JSONObject.Type.OBJECT:
                Debug.Log("OBJECT key:" + key);
                Debug.Log("JSONObject.Type.OBJECT = " + obj.list.Count);
                for (int i = 0; i < obj.list.Count; i++)
                {
                    key = obj.keys[i];
                    JSONObject j = obj.list[i];
                    accessData_WC(j);

                }
                break;
            case JSONObject.Type.ARRAY:
                Debug.Log("ARRAY key:" + key);
                Debug.Log("JSONObject.Type.ARRAY " + obj.list.Count);
                // The key is tested per element, but once an object element has been walked it
                // holds that element's last member name. So only the first element changes the
                // flags and the rest inherit them, and the flags stay set after the array until
                // another named array changes them.
                foreach (JSONObject j in obj.list)
                {
                    if (key == "Players")
                    {
                        FacebookUserData.isPlayersList_WC = true;
                        FacebookUserData.isWinnersList_WC = false;
                    }
                    else if (key == "LastWeeksWinner")
                    {
                        FacebookUserData.isPlayersList_WC = false;
                        FacebookUserData.isWinnersList_WC = true;
                    }

                    accessData_WC(j);
                }
                break;
            case JSONObject.Type.STRING:
                Debug.Log("String Key = " + key);
                Debug.Log("JSONObject.Type.STRING = " + obj.str);
                // Start and end dates are stored at the winner count whatever list is active, so
                // for a winner record they must come before its points.
                if (key == "EndDate" && HasSlot(FacebookUserData.WinnersCount_WC, winnersProfilePics_WC))
                {
                    FacebookUserData.winnerEndWeek_WC[FacebookUserData.WinnersCount_WC] = obj.str;
                }
                if (key == "StartDate" && HasSlot(FacebookUserData.WinnersCount_WC, winnersProfilePics_WC))
                {
                    FacebookUserData.winnerStartWeek_WC[FacebookUserData.WinnersCount_WC] = obj.str;
                }
                if (key == "name")
                {
                    if (FacebookUserData.isPlayersList_WC == true && FacebookUserData.isWinnersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.playersCount_WC, playersProfilePics_WC))
                        {
                            FacebookUserData.playerName_WC[FacebookUserData.playersCount_WC] = obj.str;
                        }
                    }
                    else if (FacebookUserData.isWinnersList_WC == true && FacebookUserData.isPlayersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.WinnersCount_WC, winnersProfilePics_WC))
                        {
                            FacebookUserData.winnerName_WC[FacebookUserData.WinnersCount_WC] = obj.str;
                            Debug.LogError("Winner NAMES = " + obj.str);
                        }
                    }
                    else if (FacebookUserData.isWinnersList_WC == false && FacebookUserData.isPlayersList_WC == false)
                    {
                        FacebookUserData.UserName = obj.str;
                    }
                }
                else if (key == "picture")
                {
                    if (FacebookUserData.isPlayersList_WC == false && FacebookUserData.isWinnersList_WC == false)
                    {
                        FacebookUserData.UserPic = obj.str;
                    }
                    else if (FacebookUserData.isPlayersList_WC == true && FacebookUserData.isWinnersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.playersCount_WC, playersProfilePics_WC))
                        {
                            FacebookUserData.playersPics_WC[FacebookUserData.playersCount_WC] = obj.str;
                            // The current count is passed now as the download's slot, so the
                            // picture lands in its own record even though points advances the
                            // count later.
                            StartCoroutine(LoadPlayerProfilePic_WC(FacebookUserData.playersPics_WC[FacebookUserData.playersCount_WC], FacebookUserData.playersCount_WC));
                        }
                    }
                    else if (FacebookUserData.isWinnersList_WC == true && FacebookUserData.isPlayersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.WinnersCount_WC, winnersProfilePics_WC))
                        {
                            FacebookUserData.winnersPic_WC[FacebookUserData.WinnersCount_WC] = obj.str;
                            StartCoroutine(LoadWinnerProfilePic_WC(FacebookUserData.winnersPic_WC[FacebookUserData.WinnersCount_WC], FacebookUserData.WinnersCount_WC));
                        }
                    }
                }
                break;
            case JSONObject.Type.NUMBER:
                Debug.Log("NUMBER Key = " + key);
                Debug.Log("JSONObject.Type.NUMBER:" + obj.n);
                if (key == "id")
                {
                    if (FacebookUserData.isPlayersList_WC == false && FacebookUserData.isWinnersList_WC == false)
                    {
                        // Only the signed-in user's id is kept, and it is saved as a float so
                        // later requests can send it.
                        FacebookUserData.PlayerID = obj.n;
                        PlayerPrefs.SetFloat("PlayerID", FacebookUserData.PlayerID);
                    }
                }
                else if (key == "rank")
                {
                    if (FacebookUserData.isWinnersList_WC == true && FacebookUserData.isPlayersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.WinnersCount_WC, winnersProfilePics_WC))
                        {
                            FacebookUserData.winnerRank_WC[FacebookUserData.WinnersCount_WC] = (int)obj.n;
                        }
                    }
                    else if (FacebookUserData.isWinnersList_WC == false && FacebookUserData.isPlayersList_WC == true)
                    {
                        if (HasSlot(FacebookUserData.playersCount_WC, playersProfilePics_WC))
                        {
                            FacebookUserData.playerRank_WC[FacebookUserData.playersCount_WC] = (int)obj.n;
                        }
                    }
                }
                else if (key == "points")
                {
                    if (FacebookUserData.isPlayersList_WC == true && FacebookUserData.isWinnersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.playersCount_WC, playersProfilePics_WC))
                        {
                            // Storing the score and advancing the count closes the record; for
                            // example, the second Players entry writes playerScore_WC[1] and
                            // leaves playersCount_WC at 2.
                            FacebookUserData.playerScore_WC[FacebookUserData.playersCount_WC] = (long)obj.n;
                            FacebookUserData.playersCount_WC++;
                        }
                    }
                    else if (FacebookUserData.isWinnersList_WC == true && FacebookUserData.isPlayersList_WC == false)
                    {
                        if (HasSlot(FacebookUserData.WinnersCount_WC, winnersProfilePics_WC))
                        {
                            FacebookUserData.winnerScore_WC[FacebookUserData.WinnersCount_WC] = (long)obj.n;
                            FacebookUserData.WinnersCount_WC++;
                        }
                    }
                    else if (FacebookUserData.isWinnersList_WC == false && FacebookUserData.isPlayersList_WC == false)
                    {
                        FacebookUserData.Playerpoints = (long)obj.n;

                        // The server total can only raise the local high score, never lower it;
                        // the long is cast to int for both the comparison and the write.
                        if (DataManager.instance.getHighScore() < (int)FacebookUserData.Playerpoints)
                        {
                            DataManager.instance.setHighScore((int)FacebookUserData.Playerpoints);
                        }
                    }
                }
                break;
            case JSONObject.Type.BOOL:
                Debug.Log("Bool key:" + key);
                Debug.Log("JSONObject.Type.BOOL:" + obj.b);
			// This status value is what GetFacebookData checks as the login state.
			if(key=="status")
			{
				FacebookUserData.isLoggedin=obj.b;
			}
                break;
            case JSONObject.Type.NULL:
                Debug.Log("NULL");
                break;
        }
    }
	/// <summary>
	/// Same walk as accessData_WC for the leaderboard reply: friendsPoints selects the friends
	/// table counted by Local_Friends, gamePoints the global table counted by Global_Friends, and
	/// values outside both lists fill the signed-in user's fields. It shares the key field and the
	/// first-element flag behaviour, and points again closes each record.
	/// </summary>
	void accessData_LB(JSONObject obj){
		    switch(obj.type){
		    	case JSONObject.Type.OBJECT:
            		for(int i=0; i<obj.list.Count; i++){
                		key = obj.keys[i];
                		JSONObject j = obj.list[i];
						accessData_LB(j);
            		}
		        	break;
		    	case JSONObject.Type.ARRAY:
            		foreach(JSONObject j in obj.list){
				
						if(key == "friendsPoints")
						{
							FacebookUserData.isFriendList=true;
							FacebookUserData.isGlobalList=false;
						}
						else if(key == "gamePoints")
						{
							FacebookUserData.isFriendList=false;
							FacebookUserData.isGlobalList=true;
						}
						else
						{
						}
                		accessData_LB(j);
            		}
            		break;
		    	case JSONObject.Type.STRING:
				if(key=="name")
				{
					if(FacebookUserData.isFriendList==true && FacebookUserData.isGlobalList==false)
					{
						if(HasSlot(FacebookUserData.Local_Friends, localProfilePics))
						{
							FacebookUserData.Local_name[FacebookUserData.Local_Friends]=obj.str;
						}
					Debug.Log("LOCAL NAMES = " + obj.str);
					}
					else if(FacebookUserData.isGlobalList==true && FacebookUserData.isFriendList==false)
					{
						if(HasSlot(FacebookUserData.Global_Friends, globalProfilePics))
						{
							FacebookUserData.Global_name[FacebookUserData.Global_Friends]=obj.str;
						}
					}
					else if(FacebookUserData.isGlobalList==false && FacebookUserData.isFriendList==false)
					{
						FacebookUserData.UserName=obj.str;
					}
				}
				else if(key=="picture")
				{
					if(FacebookUserData.isFriendList==false && FacebookUserData.isGlobalList==false)
					{
						FacebookUserData.UserPic=obj.str;
					}
					else if(FacebookUserData.isFriendList==true && FacebookUserData.isGlobalList==false)
					{
						if(HasSlot(FacebookUserData.Local_Friends, localProfilePics))
						{
							FacebookUserData.LocalUsersPic[FacebookUserData.Local_Friends]=obj.str;
							StartCoroutine(LoadLocalProfilePic(FacebookUserData.LocalUsersPic[FacebookUserData.Local_Friends],FacebookUserData.Local_Friends));
						}
					}
					else if(FacebookUserData.isGlobalList==true && FacebookUserData.isFriendList==false)
					{
						if(HasSlot(FacebookUserData.Global_Friends, globalProfilePics))
						{
							FacebookUserData.GlobalUserPic[FacebookUserData.Global_Friends]=obj.str;
							StartCoroutine(LoadGlobalProfilePic(FacebookUserData.GlobalUserPic[FacebookUserData.Global_Friends],FacebookUserData.Global_Friends));
						}
					}
				}
				
		        	break;
		    	case JSONObject.Type.NUMBER:
					if(key=="id")
					{
						if(FacebookUserData.isFriendList==false && FacebookUserData.isGlobalList==false)
						{
							FacebookUserData.PlayerID=obj.n;
							 PlayerPrefs.SetFloat("PlayerID", FacebookUserData.PlayerID);
						}
					}
					else if(key=="rank")
					{
						if(FacebookUserData.isGlobalList==true && FacebookUserData.isFriendList==false)
						{
							if(HasSlot(FacebookUserData.Global_Friends, globalProfilePics))
							{
								FacebookUserData.Global_rank[FacebookUserData.Global_Friends]=(int)obj.n;
							}
						}
						else if(FacebookUserData.isGlobalList==false && FacebookUserData.isFriendList==true)
						{
							if(HasSlot(FacebookUserData.Local_Friends, localProfilePics))
							{
								FacebookUserData.Local_rank[FacebookUserData.Local_Friends]=(int)obj.n;
							}
						}
					}
					else if(key=="points")
					{
						if(FacebookUserData.isFriendList==true && FacebookUserData.isGlobalList==false)
						{
							if(HasSlot(FacebookUserData.Local_Friends, localProfilePics))
							{
								FacebookUserData.Local_Score[FacebookUserData.Local_Friends] = (long)obj.n;
								FacebookUserData.Local_Friends++;
							}
						}
						else if(FacebookUserData.isGlobalList==true && FacebookUserData.isFriendList==false)
						{
							if(HasSlot(FacebookUserData.Global_Friends, globalProfilePics))
							{
								FacebookUserData.Global_Score[FacebookUserData.Global_Friends] = (long)obj.n;
								FacebookUserData.Global_Friends++;
							}
						}
						else if(FacebookUserData.isGlobalList==false && FacebookUserData.isFriendList==false)
						{
							// Same raise-only high score rule as the weekly challenge walk.
							FacebookUserData.Playerpoints=(long)obj.n;

							if (DataManager.instance.getHighScore() < (int)FacebookUserData.Playerpoints)
							{
								DataManager.instance.setHighScore((int)FacebookUserData.Playerpoints);
							}
						}
					}
		        	break;
		    	case JSONObject.Type.BOOL:
				if(key=="status")
				{
					FacebookUserData.isLoggedin=obj.b;
				}     
		        	break;
		    	case JSONObject.Type.NULL:
				break;
		    }
	}
}

/*
 * Switches a panel between a mission tab and a social tab. It activates one tab's object tree and
 * deactivates the other's, and swaps the two buttons' sprites between selected and unselected.
 */
using UnityEngine;

public class SocailTabEventListener : MonoBehaviour {
	
	public GameObject MissionTab;
	public GameObject SocialTab;

	public UIButton MissionButton;
	public UIButton SocialButton;

	
	/// <summary>
	/// Each enable resets the panel to the mission tab, without the button sound.
	/// </summary>
	void OnEnable()
	{
		InfiniteRunnerStarterPackUtility.ActiveRecursively(SocialTab.transform, false);
		InfiniteRunnerStarterPackUtility.ActiveRecursively(MissionTab.transform, true);
		MissionButton.GetComponent< UISprite >().spriteName = "title_tab_selected";
		SocialButton.GetComponent< UISprite >().spriteName = "title_tab_unselected";
		
	}
	
	void Awake()
	{
	}
	
	/// <summary>
	/// The button sound plays only when DataManager reports sound effects on; the tab switch
	/// happens either way.
	/// </summary>
	public void SetMissionTabSelected()
	{
		if(DataManager.instance.getSFXState())
		{
			AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
		}
		
		InfiniteRunnerStarterPackUtility.ActiveRecursively(MissionTab.transform, true);
		InfiniteRunnerStarterPackUtility.ActiveRecursively(SocialTab.transform, false);
		
		
		MissionButton.GetComponent< UISprite >().spriteName = "title_tab_selected";
		SocialButton.GetComponent< UISprite >().spriteName = "title_tab_unselected";
		
	}
	
	/// <summary>
	/// Mirrors SetMissionTabSelected with the two tabs and sprites reversed.
	/// </summary>
	public void SetSocialTabSelected()
	{
		if(DataManager.instance.getSFXState())
		{
			AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
		}
		
		InfiniteRunnerStarterPackUtility.ActiveRecursively(MissionTab.transform, false);
		InfiniteRunnerStarterPackUtility.ActiveRecursively(SocialTab.transform, true);
		
		
		SocialButton.GetComponent< UISprite >().spriteName = "title_tab_selected";
		MissionButton.GetComponent< UISprite >().spriteName = "title_tab_unselected";
		
		
	}
}

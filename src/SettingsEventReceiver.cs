/*
 * Backs the settings screen. On enable it sets the sound, music, tutorial and language toggles
 * from the values stored in DataManager. The public handlers write each change back and apply it.
 * The language handlers swap the fonts behind the reference fonts, rewrite the settings and
 * credits labels, and reload mission and achievement data. The SFX handler sets the volume on the
 * AudioManager found on the "Game" object.
 */
using UnityEngine;

public class SettingsEventReceiver : MonoBehaviour {

	public UIToggle englishLanguage;
	public UIToggle arabicLanguage;
	public UIToggle kurdishLanguage;

	public UIToggle musicToggleButton;
	public UIToggle sfxToggleButton;
	public UIToggle tutorialToggleButton;

	public UILabel Settings_Label;
	public UILabel Credits_Label;
	public UILabel ArabicLabel;

	GameObject go;

	void Awake () {

		go = GameObject.Find ("Game");
	}

	public void OnEnable ()
	{	
		sfxToggleButton.value = DataManager.instance.getSFXState ();
		musicToggleButton.value = DataManager.instance.getMusicState ();

		// turotial state
		tutorialToggleButton.value = DataManager.instance.getTutorialState ();

		ArabicLabel.text = FixGUITextCS.Arabic_txt (ArabicLabel.GetComponent<FixGUITextCS> ().Arabic_text);

		Debug.Log ("LanguageSelectionType " + DataManager.instance.getLanguage ());
		// English and Arabic are cleared first so that only the stored language ends up switched
		// on.
		englishLanguage.value = false;
		arabicLanguage.value = false;

		switch ((LanguageSelectionType)DataManager.instance.getLanguage ()) {
		case LanguageSelectionType.English:
			englishLanguage.value = true;
			break;
		case LanguageSelectionType.Arabic:
			arabicLanguage.value = true;
			break;
		// Besides switching on its toggle, the Kurdish case calls SetKurdishLanguage, which only
		// stores 2.
		case LanguageSelectionType.Kurdish:
			kurdishLanguage.value = true;
			SetKurdishLanguage ();
			break;
		}
	}

	public void SetEnglishLanguage ()
	{		
		// Pointing each reference font's replacement at another font switches the font of all
		// labels that use that reference, without editing each label.
		GameManager.instance.referenceFont_GearedSlab.replacement = GameManager.instance.font_GearedSlab;
		GameManager.instance.referenceFont_KirvyBold.replacement = GameManager.instance.font_KirvyBold;
		GameManager.instance.referenceFont_KirvyLight.replacement = GameManager.instance.font_KirvyLight;		
		// The click sound follows the stored SFX setting, so it is silent when effects are off.
		if (DataManager.instance.getSFXState()) {
			AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
		}
		// The stored number is what OnEnable later casts back to LanguageSelectionType.
		DataManager.instance.setLanguage (0);
		
		Settings_Label.text = Settings_Label.GetComponent<FixGUITextCS> ().English_Text;
		Credits_Label.text = Credits_Label.GetComponent<FixGUITextCS> ().English_Text;

		// Mission and achievement data are read again after the new language is stored and the
		// labels are rewritten.
		MissionXMLReader.ReadMissionXML ();
		MissionManager.instance.ReadMissions ();

		AchievementXMLReader.ReadXML ();
	}

	public void SetArabicLanguage ()
	{
		GameManager.instance.referenceFont_GearedSlab.replacement = GameManager.instance.arabicFont;
		GameManager.instance.referenceFont_KirvyBold.replacement = GameManager.instance.arabicFont;
		GameManager.instance.referenceFont_KirvyLight.replacement = GameManager.instance.arabicFont;
		if (DataManager.instance.getSFXState()) {			
			AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
		}
		DataManager.instance.setLanguage (1);

		Settings_Label.text = FixGUITextCS.Arabic_txt (Settings_Label.GetComponent<FixGUITextCS> ().Arabic_text);
		Credits_Label.text = FixGUITextCS.Arabic_txt (Credits_Label.GetComponent<FixGUITextCS> ().Arabic_text);		

		MissionXMLReader.ReadMissionXML ();
		MissionManager.instance.ReadMissions ();

		AchievementXMLReader.ReadXML ();
	}

	public void SetKurdishLanguage ()
	{
		// Only stores the language code; fonts, labels and mission data are left as they are.
		DataManager.instance.setLanguage (2);
	}

	public void SetSFXSelection ()
	{
		// The click sound is checked against the setting before it is updated. Turning effects off
		// still plays the click, and turning them on does not.
		if (DataManager.instance.getSFXState()) {			
			AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
		}

		DataManager.instance.setSFXState(sfxToggleButton.value);
		if (!sfxToggleButton.value) {
			// go is found in Awake, before OnEnable sets the toggles (which calls this).
			go.GetComponent<AudioManager>().soundEffectsVolume = 0.0f;
		} else {
			go.GetComponent<AudioManager>().soundEffectsVolume = 1.0f;
		}
	}
	
	public void SetMusicSelection ()
	{
		DataManager.instance.setMusicState(musicToggleButton.value);
		// The menu music is played or stopped to match the new toggle value right after it is
		// stored.
		AudioManager.instance.playBackgroundMusic (musicToggleButton.value , AudioManager.instance.backgroundMusic_Menu);

		if (DataManager.instance.getSFXState()) {
			AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
		}
	}

	public void SetTutorialSelection ()
	{
		AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
		DataManager.instance.setTutorialState (tutorialToggleButton.value);
		// The tutorial is switched on or off from the value just stored, not directly from the
		// toggle.
		if (DataManager.instance.getTutorialState ()) {
			GameManager.instance.toggleTutorial (true);
		} else {
			GameManager.instance.toggleTutorial (false);
		}
	}
}

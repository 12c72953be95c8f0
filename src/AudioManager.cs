/*
 * Publishes itself as instance in Awake; Start reads the saved sound-effect and music settings
 * from DataManager and starts the menu music. Sound calls print a line to the console rather than
 * play audio.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager instance;
	public AudioClip backgroundMusic_Menu;
	public AudioClip backgroundMusic_InGame;
	public AudioClip Pause;
	public float soundEffectsVolume = 1f;

	void Awake() {
		instance = this;
	}

	void Start() {
		// The volume is only ever 1 or 0, so playSoundEffect prints nothing when sound effects are
		// off.
		soundEffectsVolume = DataManager.instance.getSFXState() ? 1f : 0f;
		if (DataManager.instance.getMusicState())
			playBackgroundMusic(true, backgroundMusic_Menu);
	}

	// No speaker here: what plays is printed.
	public void playSoundEffect(SoundEffects soundEffect) {
		if (soundEffectsVolume > 0)
			System.Console.WriteLine("[sound] " + soundEffect);
	}

	public void playBackgroundMusic(bool play, AudioClip clip) {
		System.Console.WriteLine(play ? "[music] " + clip.name : "[music] off");
	}
}

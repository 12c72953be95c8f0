using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager instance;
	public AudioClip backgroundMusic_Menu;
	public AudioClip backgroundMusic_InGame;
	public AudioClip Pause;
	public float soundEffectsVolume = 1f;

	public void playSoundEffect(SoundEffects soundEffect) { }
	public void playBackgroundMusic(bool play, AudioClip clip) { }
}

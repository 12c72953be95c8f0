/*
 * Counts frames over roughly one-second windows and draws the last total as an on-screen label
 * that persists across scene loads.
 */
using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
	float timeA;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;
	void  Start()
	{
		timeA = Time.time;
		DontDestroyOnLoad(this);
	}
	
	void  Update()
	{	
		if (Time.time - timeA <= 1)
		{
			fps++;
		} else
		{
			// The +1 adds the frame that closes the window, because that frame takes this branch
			// and skips the increment.
			lastFPS = fps + 1;
			timeA	= Time.time;
			fps		= 0;
		}
	}
	
	// Show FPS
	void  OnGUI()
	{
		GUI.Label(new Rect(450, 5, 30, 30), string.Empty + lastFPS, textStyle);
	}
}

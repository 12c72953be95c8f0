/*
 * Start begins loading the main scene in the background with activation held back. ShowSplash(0)
 * shows the splash at once, then LoadNextScene waits 3 seconds and allows activation. The scene
 * switches after those 3 seconds, or later if loading has not finished by then.
 */
using UnityEngine;
using System.Collections;

public class LoadMainSceneFromSplash : MonoBehaviour {

	public GameObject splash ;

	AsyncOperation async ;

	// Use this for initialization
	void Awake () {

	}

	void Start () {

		async = Application.LoadLevelAsync("MainScene_UI_No_Turns_DordaRel" ) ;
		// With activation false the loaded scene stays inactive until LoadNextScene sets the flag
		// to true.
		async.allowSceneActivation = false ;

		StartCoroutine (ShowSplash (0.0f)) ;
	}
	// Update is called once per frame
	void Update () {
	}

	IEnumerator ShowMWLogo ( float duration )
	{
		yield return new WaitForSeconds ( duration ) ;
		StartCoroutine (ShowSplash (2.0f)) ;
	}

	IEnumerator ShowSplash ( float duration )
	{
		yield return new WaitForSeconds ( duration ) ;
		splash.SetActive (true);
		StartCoroutine (LoadNextScene (3.0f)) ;
	}

	IEnumerator LoadNextScene ( float duration )
	{
		yield return new WaitForSeconds ( duration ) ;
		async.allowSceneActivation = true;

	}
}

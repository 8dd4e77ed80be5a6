/*
 * Pause menu drawn with immediate-mode GUI over the middle half of the screen. Back, Menu or Home
 * open it once the intro object has been destroyed and reset all four button images; while the
 * intro remains, those keys quit the application. A pressed button first switches to the
 * menuSelected image as feedback, then a coroutine waits 0.2 s before acting: resume, open the
 * premium store page, open the free store page, or quit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu : MonoBehaviour {
	public GUISkin guiSkin;
	
	public Texture2D bp;
	public Texture2D menuClear;
	public Texture2D menuSelect1;
	public Texture2D menuSelect2;
	public Texture2D menuSelect3;
	public Texture2D menuSelect4;
	public Texture2D menuSelected;
	public bool menuVisible;
	
	public GameObject intro;
	
	public void OnGUI () {
		GUI.skin = guiSkin;
		if( menuVisible ) {
			// Screen.width/4 and Screen.height/4 are integer divisions, so odd sizes round down.
			GUI.DrawTexture( new Rect( Screen.width/4, Screen.height/4, Screen.width/2, Screen.height/2 ), bp );
			if( GUI.Button( new Rect( Screen.width/3.58f, Screen.height/3.5f, Screen.width/2.3f, Screen.height/10 ), menuSelect1 ) ) {
				// The selected image stays in place until Update resets all four when the menu is
				// next opened.
				menuSelect1 = menuSelected;
				StartCoroutine( menuHide1() );
			}
			if( GUI.Button( new Rect( Screen.width/3.58f, Screen.height/2.54f, Screen.width/2.3f, Screen.height/10 ), menuSelect2 ) ) {
				menuSelect2 = menuSelected;
				StartCoroutine( menuHide2() );
			}
			if( GUI.Button( new Rect( Screen.width/3.58f, Screen.height/1.99f, Screen.width/2.3f, Screen.height/10 ), menuSelect3 ) ) {
				menuSelect3 = menuSelected;
				StartCoroutine( menuHide3() );
			}
			if( GUI.Button( new Rect( Screen.width/3.58f, Screen.height/1.63f, Screen.width/2.3f, Screen.height/10 ), menuSelect4 ) ) {
				menuSelect4 = menuSelected;	
				StartCoroutine( menuHide4() );
			} 
		}
	}
	public void Update () {
		//Android  back == escape
		if( Input.GetKeyUp (KeyCode.Escape) || Input.GetKeyUp (KeyCode.Menu ) || Input.GetKeyUp (KeyCode.Home ) ) {
			// Unity compares a destroyed object as equal to null, so this branch is taken once the
			// intro has been clicked away.
			if( intro == null ) {
				menuVisible = true;
				menuSelect1 = menuSelect2 = menuSelect3 = menuSelect4 = menuClear;
			} else Application.Quit();
		}
	}
	public IEnumerator menuHide1() {
		yield return new WaitForSeconds(0.2f);
		menuVisible = false;
	}
	public IEnumerator menuHide2() {
		yield return new WaitForSeconds(0.2f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CarsTrainsAirplanes.Premium");
		menuVisible = false;
	}
	public IEnumerator menuHide3() {
		yield return new WaitForSeconds(0.2f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CarsTrainsAirplanes.Free");
		menuVisible = false;
	}
	public IEnumerator menuHide4() {
		yield return new WaitForSeconds(0.2f);
		// Quitting leaves menuVisible unchanged.
		Application.Quit();
	}
}

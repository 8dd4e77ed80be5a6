/*
 * Draws a full-screen intro image with a button near the lower left that opens the premium
 * edition's store page. Clicking the object's collider destroys it, and the menu script treats the
 * destroyed intro as the signal that play has started.
 */
using UnityEngine;

[System.Serializable]
public class intro : MonoBehaviour {
	public Texture2D bg;
	public GUISkin guiSkin;
	public Texture2D premiumButton;
	public void OnGUI () {
		GUI.skin = guiSkin;
										  //  x         y          w          h
		GUI.DrawTexture( new Rect( -1, -1, Screen.width+2, Screen.height+2 ), bg );
		
		// The button is 20% of the screen in each dimension, centred at 15% width and 80% height.
		if( GUI.Button( new Rect( Screen.width*0.15f-Screen.width*0.1f, Screen.height*0.8f-Screen.height*0.1f, Screen.width*0.2f, Screen.height*0.2f ), premiumButton ) ) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CarsTrainsAirplanes.Premium");
		}
	}
	public void OnMouseUp () {
		Destroy( gameObject );
	}
}

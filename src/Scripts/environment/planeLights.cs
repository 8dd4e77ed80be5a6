/*
 * Blinks this renderer at night by counting frames: it is shown while t is 1..29 and hidden while
 * t is 30..60, when t resets to 0, giving a 61-frame cycle. By day it stays hidden, and blink
 * speed follows the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class planeLights : MonoBehaviour {
	private int t;
	private globalVariables glob;
	public void Start () {
		glob = GameObject.Find ("globals").GetComponent( "globalVariables" ) as globalVariables;
		
		bool s = false;
		if( glob.dayTime == DayTime.day ) s = false;
		else s = true;
		
		renderer.enabled = s;
	}
	public void Update () {
		if( glob.dayTime == DayTime.night ) {
			if( t < 60 ) {
				t++;
				if( t < 30 ) renderer.enabled = true;
				else renderer.enabled = false;
			} else t = 0;
		} else renderer.enabled = false;
	}
}

/*
 * Toggles the scene between day and night each time this object is clicked, keeping the result in
 * the shared globalVariables found under the name globals so that other scripts read the same
 * dayTime. Each click stops the ambient sound, flips dayTime, plays the matching transition
 * animation and switches the car lamp cones. It then sets light intensity and background texture
 * depending on whether the weather is sunny, and restarts the sound.
 */
using UnityEngine;

[System.Serializable]
public class dayNight : MonoBehaviour {
	public GameObject background;
	public GameObject animObj;
	public Light sunLight;
	public Texture dayTexture;
	public Texture nightTexture;
	public Texture dayCloudyBg;
	public Texture nightCloudyBg;
	public AudioSource EnvSound;
	public AudioClip soundDay;
	public AudioClip soundNight;
	private GameObject prefabs;
	private globalVariables glob;
	public void Start () {
		glob = GameObject.Find ("globals").GetComponent ("globalVariables") as globalVariables;
		prefabs = GameObject.Find ("prefabs");
		// The scene starts as day, so lamp cones begin switched off.
		CarLampsOn (false);
		EnvSound.audio.Play ();
	}
	public void OnMouseUp () {
		EnvSound.audio.Stop ();
		if(glob.dayTime == DayTime.day) {
			glob.dayTime = DayTime.night;
			animObj.animation.Play ("day2Night");
			CarLampsOn (true);
			// In non-sunny weather only intensity and texture change; the ambient clip keeps
			// whatever was assigned before.
			if(glob.weather == Weather.sunny) {
				sunLight.intensity = 0.3f;
				background.renderer.material.mainTexture = nightTexture;
				EnvSound.clip = soundNight;
			} else {
				sunLight.intensity = 0.2f;
				background.renderer.material.mainTexture = nightCloudyBg;
			}
		} else {
			glob.dayTime = DayTime.day;
			animObj.animation.Play ("night2Day");
			CarLampsOn (false);
			if(glob.weather == Weather.sunny) {
				sunLight.intensity = 1.0f;
				background.renderer.material.mainTexture = dayTexture;
				EnvSound.clip = soundDay;
			} else {
				sunLight.intensity = 0.6f;
				background.renderer.material.mainTexture = dayCloudyBg;
			}
		} EnvSound.audio.Play ();
	}
	/// <summary>
	/// Searches every GameObject in the scene by name, but only when the prefabs container has at
	/// least one child; lamp cones without a renderer are skipped.
	/// </summary>
	public void CarLampsOn (bool swt) {
		if (prefabs.transform.childCount > 0) {
			GameObject[] arr = FindObjectsOfType (typeof(GameObject)) as GameObject[];
			for (var i = 0; i < arr.Length; i++)
				if(arr[i].name == "lampCone" && arr[i].renderer)  arr[i].renderer.enabled = swt;
		}
	}
}

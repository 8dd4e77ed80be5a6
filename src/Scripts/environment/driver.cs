/*
 * On click, plays the driver animation and this object's sound. When the object sits three levels
 * below an object named planes, planeAnim chooses a looped parent animation and its speed: 1
 * rotation_x_360 at 0.15, 2 anim_heli at 1, 3 anim_baloon at 0.2; any other value adds none.
 */
using UnityEngine;

[System.Serializable]
public class driver : MonoBehaviour {
	public int planeAnim;
	public void OnMouseUp () {
		animation.Play ("driver");
		if( transform.parent.parent.parent.name == "planes" ) {
			if (planeAnim == 1) {
				transform.parent.animation.Play ("rotation_x_360");
				transform.parent.animation["rotation_x_360"].speed = 0.15f;
			} else if (planeAnim == 2) {
				transform.parent.animation.Play ("anim_heli");
				transform.parent.animation["anim_heli"].speed = 1;
			} else if (planeAnim == 3) {
				transform.parent.animation.Play ("anim_baloon");
				transform.parent.animation["anim_baloon"].speed = 0.2f;
			}
		}
		audio.Play ();
	}
}

/*
 * Drives a motorbike along +x. Start lowers the centre of mass, sets the initial x velocity to
 * speed, picks a random base pitch, and at night turns on lamp cones, checking one child per
 * frame. Update reads drags of the first touch to speed up or brake, and FixedUpdate sets engine
 * pitch and volume, clamps x velocity to 1..25, and places the wheel meshes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class moto : MonoBehaviour {
	public WheelCollider wheel1Col;
	public WheelCollider wheel2Col;
	public Transform wheel1;
	public Transform wheel2;
	private float roadSpeed;
	
	public float speed;
	public float maxTorque;
	public float destroyPos;
	
	private float getTouchY;
	private float getTouchX;
	public  GameObject a;
	private float p;
	private int r = 1;
	private GameObject sm;
	private bool sw;
	private bool s;
	private globalVariables glob;
	public IEnumerator Start () {
		rigidbody.centerOfMass = new Vector3( rigidbody.centerOfMass.x, -1.0f, rigidbody.centerOfMass.z );
		roadSpeed = (GameObject.Find ("globals").GetComponent( typeof(globalVariables) ) as globalVariables).scenarioSpeed;
		rigidbody.velocity = new Vector3( speed, rigidbody.velocity.y, rigidbody.velocity.z );
		// Base pitch offset per bike, so bikes running side by side sound different.
		p = Random.Range(0.6f,1.4f);
		
		glob = GameObject.Find ("globals").GetComponent( "globalVariables" ) as globalVariables;
		s = false;
		if( glob.dayTime == DayTime.day ) s = false;
		else s = true;
		// GetComponentsInChildren also returns this object's own Transform.
		Component[] allChildren = gameObject.GetComponentsInChildren( typeof(Transform) );
		foreach( Transform child in allChildren ) {
			if (child.name == "lampCone" && child.renderer)  child.renderer.enabled = s;
			// Yielding inside the loop spreads the lamp check over frames, one transform per
			// frame.
			yield return null;
		}
	}
	public void Update () {
		if (Input.touchCount>0){
			if( Input.GetTouch(0).phase == TouchPhase.Moved ) {
			getTouchX=Input.GetTouch(0).deltaPosition.x;
			getTouchY=Input.GetTouch(0).deltaPosition.y;
				// A mostly rightward drag (x above 2 and greater than the magnitude of y) adds 0.5
				// to x velocity, stopping at 25.
				if( getTouchX > 2 && getTouchX > getTouchY && -getTouchX < getTouchY ) {
					if( rigidbody.velocity.x <= 25 ) rigidbody.velocity = new Vector3( rigidbody.velocity.x + 0.5f, rigidbody.velocity.y, rigidbody.velocity.z );
					else rigidbody.velocity = new Vector3( 25, rigidbody.velocity.y, rigidbody.velocity.z );
				}else if( getTouchX > -1 && -getTouchX < getTouchY && getTouchX < getTouchY ) {
					if( rigidbody.velocity.x > speed ) rigidbody.velocity = new Vector3( rigidbody.velocity.x - 0.5f, rigidbody.velocity.y, rigidbody.velocity.z );
					else rigidbody.velocity = new Vector3( speed, rigidbody.velocity.y, rigidbody.velocity.z );
				}
				// This check is separate from the one above, so a drag of (0, 10) matches both:
				// 0.5 and then 2 are removed, 2.5 per frame, and brk runs. With x between -5 and
				// -1 only this branch applies.
				if( getTouchX > -5 && -getTouchX < getTouchY && getTouchX < getTouchY ) {
					if( rigidbody.velocity.x > speed ) {
						rigidbody.velocity = new Vector3( rigidbody.velocity.x - 2, rigidbody.velocity.y, rigidbody.velocity.z );
						brk();
					} else rigidbody.velocity = new Vector3( speed, rigidbody.velocity.y, rigidbody.velocity.z );
				}
			}else r = 1;
		}
	}
	public void FixedUpdate () {
		// Example: p 1.0 at x position 25 moving at 25 gives pitch 1 + 0.5 + 0.5 = 2.
		audio.pitch = p + transform.position.x/50 + rigidbody.velocity.x/50;
		
		// While the camera is above 4 the volume shrinks by a factor of 1.1 each fixed step;
		// otherwise it climbs 0.01 per step until it reaches at least 0.2.
		if( Camera.main.transform.position.y > 4 ) audio.volume /= 1.1f;
		else if( audio.volume < 0.2 ) audio.volume = audio.volume + 0.01f;

		// Keeps the bike moving forward at no less than 1 and caps it at 25, whatever Update
		// applied.
		rigidbody.velocity = new Vector3( Mathf.Clamp( rigidbody.velocity.x, 1, 25 ), rigidbody.velocity.y, rigidbody.velocity.z );
		Suspension (); 
	}
	/// <summary>
	/// On the ground, each wheel mesh is placed along the body's up axis at the contact distance
	/// less the wheel radius; in the air, it hangs the full suspension distance below its collider.
	/// </summary>
	public void Suspension () {
		Vector3 pos;
		WheelHit hit;
		
		if( wheel1Col.GetGroundHit(out hit) ) pos = wheel1Col.transform.position - transform.up*Vector3.Distance(hit.point,wheel1Col.transform.position) + transform.up * wheel1Col.radius;
		else pos = wheel1Col.transform.position - wheel1Col.transform.up * wheel1Col.suspensionDistance;
		wheel1.position = pos;
		
		if( wheel2Col.GetGroundHit(out hit) ) pos = wheel2Col.transform.position - transform.up*Vector3.Distance(hit.point,wheel2Col.transform.position) + transform.up * wheel2Col.radius;
		else pos = wheel2Col.transform.position - wheel2Col.transform.up * wheel2Col.suspensionDistance;
		wheel2.position = pos;
	}
	public void brk () {
		// The skid sound plays only when a is assigned, its sound is not already playing, and x
		// velocity exceeds 10; its pitch is randomised between 1.6 and 1.8.
		if( a && !a.audio.isPlaying ) {
			if( rigidbody.velocity.x > 10 ) {
				a.audio.Play ();
				a.audio.pitch = Random.Range(1.6f,1.8f);
				r = 0;
			}
		} 
	}
}

/*
 * Turns this needle about z to show the selected vehicle's x velocity, but only while the camera
 * is at ground level. Main places the parent at screen fractions w and h, c beyond the near clip
 * plane, and scales it by s in x and y.
 */
using UnityEngine;

[System.Serializable]
public class speedometer : MonoBehaviour {
	public float w = 0.15f;
	public float h = 0.2f;
	public float c = 0.2f;
	public float s = 0.185f;
	public Transform v;
	private GameObject veh;
	
	private camera cameraJS;
	
	private GameObject a;
	private globalVariables glob;
	public void Start () {
		cameraJS = Camera.main.GetComponent( "camera" ) as camera;
		a = GameObject.Find ("speedometer");
		glob = GameObject.Find ("globals").GetComponent( "globalVariables" ) as globalVariables;
		
		
	}
	public void Update () {
		if( glob.cameraPos == CameraPos.ground ) {
			// The vehicle is re-read from changeVeh on v every frame; when none is selected the
			// needle keeps its last angle.
			veh = (v.GetComponent( typeof(changeVeh) ) as changeVeh).selectedVehicle;
			if( veh ) {
				// The angle is -30 minus 10 degrees per unit of speed, so a velocity of 5 gives
				// -80.
				transform.eulerAngles = new Vector3( transform.eulerAngles.x, transform.eulerAngles.y, -30 + veh.rigidbody.velocity.x * -10 );
			}
		}
	}
	public void Main () {
		transform.parent.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*w,Screen.height*h,Camera.main.nearClipPlane+c));
		transform.parent.localScale = new Vector3( s, s, transform.parent.localScale.z );
	}
}

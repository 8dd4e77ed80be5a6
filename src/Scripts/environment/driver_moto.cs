/*
 * Lifts the parent rigidbody into a wheelie after this object is clicked. swtch raycasts from the
 * main camera on each left-button press: a hit on this object arms swt and plays a sound, while a
 * hit on anything else disarms it. While swt is armed, Update tilts, raises and speeds up the
 * parent every frame until the tilt limit is reached.
 */
using UnityEngine;

[System.Serializable]
public class driver_moto :  MonoBehaviour {
	private GameObject driverCol;
	private int swt = 0;
	public void Update () {
		swtch ();
		if( swt != 0 ) {
			// The 0.4 limit is compared against the raw quaternion z component, not an angle in
			// degrees.
			if (transform.parent.rigidbody.rotation.z < 0.4) {
				var yZ = transform.parent.rigidbody.rotation.z + Time.deltaTime;
				transform.parent.rigidbody.rotation = new Quaternion (transform.parent.rigidbody.rotation.x, transform.parent.rigidbody.rotation.y, yZ, transform.parent.rigidbody.rotation.w);
				// Per second armed, the body rises 2 units and gains 10 in x velocity; at 60 fps
				// that is about 0.033 and 0.17 per frame.
				var yY = transform.parent.rigidbody.position.y+Time.deltaTime*2;
				transform.parent.rigidbody.position = new Vector3 (transform.parent.rigidbody.position.x, yY, transform.parent.rigidbody.position.z);
				var xX = transform.parent.rigidbody.velocity.x+Time.deltaTime*10;
				transform.parent.rigidbody.velocity = new Vector3 (xX, transform.parent.rigidbody.velocity.y, transform.parent.rigidbody.velocity.z);
			} else swt = 0;
		}
	}
	public void swtch (){
		// A press whose ray hits nothing leaves swt unchanged.
		if (Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)){
				if( hit.collider.gameObject == gameObject ) {
					swt = 1;
					audio.Play ();
				}
				else swt = 0;
			}
		}
	}
}

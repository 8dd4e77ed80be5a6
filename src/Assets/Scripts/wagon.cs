/*
 * Keeps a train wagon at a fixed x offset behind its assigned locomotive each frame, leaving y and
 * z to physics. It also gives the wagon a slightly lowered centre of mass.
 */
using UnityEngine;

[System.Serializable]
public class wagon : MonoBehaviour {
	public GameObject train;
	public float offset;
	private changeTrain spd;
	
	void Start () {
		Vector3 com = transform.rigidbody.centerOfMass;
		com.y=-0.1f;
		transform.rigidbody.centerOfMass = com;
		spd = GameObject.Find("trains").GetComponent("changeTrain") as changeTrain;
	}
	
	void Update () {
		Vector3 pos = transform.position;
		pos.x = train.transform.position.x-offset;
		transform.position = pos;
	}		
	
	
}

/*
 * Each frame moves the object along x by speed × changeShip.shipSpeed × frame time; Start finds
 * changeShip on "ships".
 */
using UnityEngine;

[System.Serializable]
public class ship : MonoBehaviour {
	public float speed;
	private changeShip spd;
	
	void Start () {
		spd = GameObject.Find("ships").GetComponent("changeShip") as changeShip;
	}
	
	void Update () {
		Vector3 pos = transform.position;
		pos.x += spd.shipSpeed * speed * Time.deltaTime;
		transform.position = pos;
	}
}

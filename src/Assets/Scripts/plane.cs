/*
 * Each frame moves the object along x by speed × changePlane.planeSpeed × frame time; Start finds
 * that changePlane on the "planes" object.
 */
using UnityEngine;

[System.Serializable]
public class plane : MonoBehaviour {
	public float speed;
	private changePlane spd;
	
	void Start () {
		spd = GameObject.Find("planes").GetComponent("changePlane") as changePlane;
	}
	
	void Update () {
		Vector3 pos = transform.position;
		pos.x += spd.planeSpeed * speed * Time.deltaTime;
		transform.position = pos;
	}
}

/*
 * Spawns one vehicle at a time at the shared spawn position as a child of this object. Rand avoids
 * repeating the last prefab. A collider entering the trigger removes the current vehicle, and a
 * new one is spawned only while the camera is in the ground view.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class changeVeh : MonoBehaviour
{
	public GameObject[] vehicles;

	public float speedUp;

	[HideInInspector]
	public GameObject selectedVehicle;

	private camera cameraJS;

	private int rndLast;

	private globalVariables glob;

	public changeVeh()
	{
		vehicles = new GameObject[1];
		speedUp = 10;
	}

	public virtual void Start()
	{
		cameraJS = (camera)Camera.main.GetComponent("camera");
		glob = (globalVariables)GameObject.Find("globals").GetComponent("globalVariables");
		StartCoroutine(Rand());
	}

	public virtual IEnumerator Rand()
	{
		int index = (int)(UnityEngine.Random.value * vehicles.Length);
		// Draws again, one draw per frame, until the index differs from the previous pick.
		while (index == rndLast)
		{
			index = (int)(UnityEngine.Random.value * vehicles.Length);
			yield return null;
		}
		rndLast = index;
		// Waits one more frame before creating the vehicle.
		yield return null;
		selectedVehicle = (GameObject)Instantiate(vehicles[index], glob.vehicleSpawnPos, Quaternion.identity);
		selectedVehicle.transform.parent = transform;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "terrain") return;
		// Nothing is removed when no vehicle is present.
		if (transform.childCount < 1) return;
		Destroy(gameObject.transform.GetChild(0).gameObject);
		// In the sky view the vehicle is not replaced; camera starts Rand when the view returns to
		// the ground.
		if (glob.cameraPos == CameraPos.ground) StartCoroutine(Rand());
	}

	public virtual void Main()
	{
	}
}

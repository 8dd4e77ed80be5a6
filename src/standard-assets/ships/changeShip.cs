/*
 * Spawns one random ship at a time as a child of this object, but only while the camera is in the
 * sky view. Rand picks a direction and a prefab, waits one frame, then creates the ship. A ship
 * reaching this trigger is destroyed and Rand runs again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class changeShip : MonoBehaviour
{
	public changeShip()
	{
		ships = new GameObject[1];
		shipSpeed = -1;
		sp1 = -23;
		sp2 = 55;
	}

	public virtual void Start()
	{
		glob = (globalVariables)GameObject.Find("globals").GetComponent("globalVariables");
		StartCoroutine(Rand());
	}

	public virtual IEnumerator Rand()
	{
		// In the ground view Rand does nothing, so no ship replaces the destroyed one until camera
		// starts Rand again.
		if (glob.cameraPos == CameraPos.sky)
		{
			// The integer overload excludes 2, so direction is 0 or 1.
			int direction = UnityEngine.Random.Range(0, 2);
			int rotationY = 0;
			float startX = 0f;
			int index = (int)(UnityEngine.Random.value * ships.Length);
			// 1 starts the ship at sp2 facing back with speed -1; 0 starts it at sp1 with speed 1.
			if (direction != 0)
			{
				rotationY = 180;
				shipSpeed = -1;
				startX = sp2;
			}
			else
			{
				rotationY = 0;
				shipSpeed = 1;
				startX = sp1;
			}
			yield return null;
			// Ships spawn at height 0 and z 34; only x varies.
			selectedShip = (GameObject)Instantiate(ships[index], new Vector3(startX, 0f, 34f), Quaternion.identity);
			Quaternion rotation = selectedShip.transform.rotation;
			rotation.y = rotationY;
			selectedShip.transform.rotation = rotation;
			selectedShip.transform.parent = transform;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only a collider sharing this object's tag ends the current ship.
		if (other.transform.tag != transform.tag) return;
		Destroy(gameObject.transform.GetChild(0).gameObject);
		StartCoroutine(Rand());
	}

	public virtual void Main()
	{
	}

	public GameObject[] ships;

	private GameObject selectedShip;

	[HideInInspector]
	public float shipSpeed;

	private int rndLast;

	public int sp1;

	public int sp2;

	private globalVariables glob;
}

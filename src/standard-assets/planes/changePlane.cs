/*
 * Spawns one random plane at a time as a child of this object, after a random delay of up to 5
 * seconds. Rand picks a direction, a height and a prefab; a plane entering this trigger is
 * destroyed and Rand runs again. That keeps a single flying plane in the scene at a time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class changePlane : MonoBehaviour
{
	public changePlane()
	{
		planes = new GameObject[1];
		planeSpeed = -1;
		rh1 = 6;
		rh2 = 8;
		rd = 12;
		sp1 = -12;
		sp2 = 43;
	}

	public virtual void Start()
	{
		StartCoroutine(Rand());
	}

	public virtual IEnumerator Rand()
	{
		yield return new WaitForSeconds(UnityEngine.Random.value * 5);
		// Casting the float to int gives 0 or 1 in practice, and the non-zero branch takes any
		// other value as well.
		int direction = (int)UnityEngine.Random.Range(0f, 2f);
		int rotationY = 0;
		float startX = 0f;
		// The integer overload excludes the upper bound, so with the defaults 6 and 8 the height
		// is 6 or 7.
		int height = UnityEngine.Random.Range(rh1, rh2);
		// Non-zero starts the plane at sp2 facing back with speed -1; zero starts it at sp1 with
		// speed 1.
		if (direction != 0)
		{
			rotationY = 180;
			planeSpeed = -1;
			startX = sp2;
		}
		else
		{
			rotationY = 0;
			planeSpeed = 1;
			startX = sp1;
		}
		int index = (int)(UnityEngine.Random.value * planes.Length);
		selectedPlane = (GameObject)Instantiate(planes[index], new Vector3(startX, height, rd), Quaternion.identity);
		Quaternion rotation = selectedPlane.transform.rotation;
		rotation.y = rotationY;
		selectedPlane.transform.rotation = rotation;
		selectedPlane.transform.parent = transform;
		// Planes tagged "jetplanes" spawn 2 units higher and 10 units further along z than the
		// others.
		if (selectedPlane.transform.tag == "jetplanes")
		{
			Vector3 position = selectedPlane.transform.position;
			position.y += 2;
			position.z += 10;
			selectedPlane.transform.position = position;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only colliders tagged "planes" or "jetplanes" end the current flight.
		if (other.transform.tag != "planes" && other.transform.tag != "jetplanes") return;
		// Removes the first child, which is the plane spawned by the last Rand.
		Destroy(gameObject.transform.GetChild(0).gameObject);
		StartCoroutine(Rand());
	}

	public virtual void Main()
	{
	}

	public GameObject[] planes;

	private GameObject selectedPlane;

	[HideInInspector]
	public float planeSpeed;

	private int rndLast;

	private plane planeJS;

	public int rh1;

	public int rh2;

	public int rd;

	public int sp1;

	public int sp2;
}

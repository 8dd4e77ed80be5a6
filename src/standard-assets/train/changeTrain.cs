/*
 * Spawns one random train at a fixed position as a child of this object after a delay of up to 5
 * seconds. A collider tagged "trains" entering the trigger destroys that train and starts the next
 * spawn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class changeTrain : MonoBehaviour
{
	public changeTrain()
	{
		trains = new GameObject[1];
	}

	public virtual void Start()
	{
		StartCoroutine(Rand());
	}

	public virtual IEnumerator Rand()
	{
		yield return new WaitForSeconds(UnityEngine.Random.value * 5);
		int index = (int)(UnityEngine.Random.value * trains.Length);
		// Every train starts at the same point; only the prefab varies.
		selectedTrain = (GameObject)Instantiate(trains[index], new Vector3(42f, 3f, 15.4f), Quaternion.identity);
		selectedTrain.transform.parent = transform;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Terrain contacts are ignored before the tag test.
		if (other.tag == "terrain") return;
		if (other.transform.tag != "trains") return;
		Destroy(selectedTrain);
		StartCoroutine(Rand());
	}

	public virtual void Main()
	{
	}

	public GameObject[] trains;

	private GameObject selectedTrain;

	private GameObject train;

	public float trainSpeed;
}

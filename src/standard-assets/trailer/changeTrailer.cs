/*
 * Creates one random trailer at the vehicle spawn position as a child of this object when it
 * wakes. Index 0 spawns nothing, so the first array slot stands for "no trailer". For example,
 * with three entries a random value of 0.2 gives index 0 and no trailer, while 0.5 gives index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class changeTrailer : MonoBehaviour
{
	public changeTrailer()
	{
		trailers = new GameObject[1];
	}

	public virtual void Awake()
	{
		glob = (globalVariables)GameObject.Find("globals").GetComponent("globalVariables");
		int index = (int)(UnityEngine.Random.value * trailers.Length);
		if (index <= 0) return;
		selectedTrailer = (GameObject)Instantiate(trailers[index], glob.vehicleSpawnPos, Quaternion.identity);
		selectedTrailer.transform.parent = transform;
	}

	public virtual void Main()
	{
	}

	public GameObject[] trailers;

	[HideInInspector]
	public GameObject selectedTrailer;

	private globalVariables glob;
}

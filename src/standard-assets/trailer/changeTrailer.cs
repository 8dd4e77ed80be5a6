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
		int num = (int)(UnityEngine.Random.value * (float)trailers.Length);
		if (num <= 0) return;
		selectedTrailer = (GameObject)UnityEngine.Object.Instantiate(trailers[num], glob.vehicleSpawnPos, Quaternion.identity);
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

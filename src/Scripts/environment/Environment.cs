/*
 * Serializable record pairing a prefab with an integer probability, held in the globalVariables
 * environments array.
 */
using UnityEngine;

[System.Serializable]
public class Environment {
	public GameObject Prefab;
	public int Probability;
}

/*
 * Each frame copies the shared snowIntensity and snowPower into this renderer's material shader
 * properties _intensity and _power.
 */
using UnityEngine;

[System.Serializable]
public class scene : MonoBehaviour {
	private globalVariables glob;
	public void Start () {
		glob = GameObject.Find ("globals").GetComponent( typeof(globalVariables) ) as globalVariables;
	}
	public void Update () {
		renderer.material.SetFloat("_intensity",glob.snowIntensity);
		renderer.material.SetFloat("_power",glob.snowPower);
	}
}

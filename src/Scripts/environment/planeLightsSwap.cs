/*
 * Swaps this light from green to red, or from any other colour to green, when the grandparent is
 * mirrored with a z scale of -1.
 */
using UnityEngine;

[System.Serializable]
public class planeLightsSwap : MonoBehaviour {
	public void Start () {
		if( transform.parent.parent.localScale.z == -1 ) {
			if( light.color == Color.green ) light.color = Color.red;
			else light.color = Color.green;
		}
	}

}

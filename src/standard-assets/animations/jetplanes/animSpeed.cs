/*
 * Sets the playback speed of every animation state on the object to spd.
 */
using System;
using UnityEngine;

[Serializable]
public class animSpeed : MonoBehaviour
{
	public virtual void Main()
	{
		foreach (AnimationState animationState in animation)
		{
			animationState.speed = spd;
		}
	}

	public float spd;
}

/*
 * Changes the attached AudioSource's pitch by p once per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class audioPitch : MonoBehaviour
{
	public virtual void Update()
	{
		// Not scaled by Time.deltaTime, so the pitch change per second depends on the frame rate.
		audio.pitch += p;
	}

	public virtual void Main()
	{
	}

	public float p;
}

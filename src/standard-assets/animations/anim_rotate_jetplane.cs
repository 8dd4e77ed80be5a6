/*
 * Turns the object continuously around its own up and right axes at rates set per second.
 */
using System;
using UnityEngine;

[Serializable]
public class anim_rotate_jetplane : MonoBehaviour
{
	public anim_rotate_jetplane()
	{
		up = 1.5f;
		right = 1.5f;
	}

	public virtual void Update()
	{
		// Transform.Rotate takes Euler degrees, so the defaults give 1.5 degrees per second on
		// each axis.
		transform.Rotate(transform.up * Time.deltaTime * up);
		transform.Rotate(transform.right * Time.deltaTime * right);
	}

	public virtual void Main()
	{
	}

	public float up;

	public float right;
}

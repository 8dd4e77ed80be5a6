/*
 * Spins the object by raising raw components of its local rotation quaternion each frame, with
 * each of x, y and z switched on separately. An axis whose flag is non-zero grows by its own rate
 * per second until the component reaches 0.9, then drops back to 0 and climbs again. An axis whose
 * flag is zero is held at 0 every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class anim_rotate_axes : MonoBehaviour
{
	public virtual void Update()
	{
		// The rate is scaled by Time.deltaTime, so at ix = 0.5 the x component climbs from 0 to
		// 0.9 in about 1.8 seconds before wrapping.
		if (sx != 0 && transform.localRotation.x < 0.9f)
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.x += ix * Time.deltaTime;
			transform.localRotation = quaternion;
		}
		else
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.x = 0;
			transform.localRotation = quaternion;
		}
		if (sy != 0 && transform.localRotation.y < 0.9f)
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.y += iy * Time.deltaTime;
			transform.localRotation = quaternion;
		}
		else
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.y = 0;
			transform.localRotation = quaternion;
		}
		if (sz != 0 && transform.localRotation.z < 0.9f)
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.z += iz * Time.deltaTime;
			transform.localRotation = quaternion;
		}
		else
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.z = 0;
			transform.localRotation = quaternion;
		}
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Non-zero enables the matching axis; ix, iy and iz are the per-second increments.
	/// </summary>
	public int sx;

	public int sy;

	public int sz;

	public float ix;

	public float iy;

	public float iz;
}

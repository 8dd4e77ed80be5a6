/*
 * Spins the object around one chosen local axis by raising that raw quaternion component by
 * interval per second until it reaches 0.9, then resetting it to 0. Any axis value other than "x"
 * or "y" falls through to the z branch.
 */
using System;
using UnityEngine;

[Serializable]
public class anim_rotate_axis : MonoBehaviour
{
	public string axis = "x";

	/// <summary>
	/// Per-second increment; with the default 1 a full climb from 0 to 0.9 takes about 0.9 seconds.
	/// </summary>
	public float interval = 1f;

	public virtual void Update()
	{
		// The comparison is exact and case-sensitive, so "X" or an empty string selects z.
		if (axis == "x")
		{
			if (transform.localRotation.x < 0.9f)
			{
				Quaternion quaternion = transform.localRotation;
				quaternion.x += Time.deltaTime * interval;
				transform.localRotation = quaternion;
			}
			else
			{
				Quaternion quaternion = transform.localRotation;
				quaternion.x = 0;
				transform.localRotation = quaternion;
			}
		}
		else if (axis == "y")
		{
			if (transform.localRotation.y < 0.9f)
			{
				Quaternion quaternion = transform.localRotation;
				quaternion.y += Time.deltaTime * interval;
				transform.localRotation = quaternion;
			}
			else
			{
				Quaternion quaternion = transform.localRotation;
				quaternion.y = 0;
				transform.localRotation = quaternion;
			}
		}
		else if (transform.localRotation.z < 0.9f)
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.z += Time.deltaTime * interval;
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
}

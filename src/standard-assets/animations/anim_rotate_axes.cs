using System;
using UnityEngine;

[Serializable]
public class anim_rotate_axes : MonoBehaviour
{
	public virtual void Update()
	{
		if (sx != 0 && !(transform.localRotation.x >= 0.9f))
		{
			float x = transform.localRotation.x + ix * Time.deltaTime;
			Quaternion quaternion = transform.localRotation;
			quaternion.x = x;
			transform.localRotation = quaternion;
		}
		else
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.x = 0;
			transform.localRotation = quaternion;
		}
		if (sy != 0 && !(transform.localRotation.y >= 0.9f))
		{
			float y = transform.localRotation.y + iy * Time.deltaTime;
			Quaternion quaternion = transform.localRotation;
			quaternion.y = y;
			transform.localRotation = quaternion;
		}
		else
		{
			Quaternion quaternion = transform.localRotation;
			quaternion.y = 0;
			transform.localRotation = quaternion;
		}
		if (sz != 0 && !(transform.localRotation.z >= 0.9f))
		{
			float z = transform.localRotation.z + iz * Time.deltaTime;
			Quaternion quaternion = transform.localRotation;
			quaternion.z = z;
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

	public int sx;

	public int sy;

	public int sz;

	public float ix;

	public float iy;

	public float iz;
}

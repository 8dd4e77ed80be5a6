using System;
using UnityEngine;

[Serializable]
public class anim_rotate_axis : MonoBehaviour
{
	public string axis = "x";

	public float interval = 1f;

	public virtual void Update()
	{
		if (axis == "x")
		{
			if (!(transform.localRotation.x >= 0.9f))
			{
				float x = transform.localRotation.x + Time.deltaTime * interval;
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
		}
		else if (axis == "y")
		{
			if (!(transform.localRotation.y >= 0.9f))
			{
				float y = transform.localRotation.y + Time.deltaTime * interval;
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
		}
		else if (!(transform.localRotation.z >= 0.9f))
		{
			float z = transform.localRotation.z + Time.deltaTime * interval;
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
}

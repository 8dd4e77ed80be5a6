/*
 * Turns the object's local x rotation in a repeating climb from 0 to 0.9 and tints its material
 * blue or red depending on its world rotation. The colour switch runs every frame after the
 * rotation step, so it always reflects the rotation just applied.
 */
using System;
using UnityEngine;

[Serializable]
public class beacon : MonoBehaviour
{
	public beacon()
	{
		blue = new Color(0f, 0.4f, 1f, 1f);
		red = Color.red;
		interval = 1;
	}

	public virtual void Update()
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
		// Uses the world rotation, so a parent's rotation also affects when the colour flips.
		if (transform.rotation.x < 0.45f)
		{
			// All three colour properties are set together, so the lit colour, emission and
			// highlight switch at once.
			renderer.material.SetColor("_Color", blue);
			renderer.material.SetColor("_Emission", blue);
			renderer.material.SetColor("_SpecColor", blue);
		}
		else
		{
			renderer.material.SetColor("_Color", red);
			renderer.material.SetColor("_Emission", red);
			renderer.material.SetColor("_SpecColor", red);
		}
	}

	public virtual void Main()
	{
	}

	public Color blue;

	public Color red;

	public int interval;
}

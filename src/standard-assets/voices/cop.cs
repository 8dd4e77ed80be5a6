/*
 * When a touch ends on this object, it plays the "driver" animation and its sound and shows the
 * object named "beacon".
 */
using System;
using UnityEngine;

[Serializable]
public class cop : MonoBehaviour
{
	private GameObject driverCol;

	public virtual void Update()
	{
		if (Input.touchCount < 1) return;
		// Ignores moving touches, so only a tap that ends without a Moved frame reaches the
		// raycast check.
		if (Input.GetTouch(0).phase == TouchPhase.Moved) return;
		Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		RaycastHit hit;
		// Fires only if the first hit along the ray is this object's own collider.
		if (Input.GetTouch(0).phase == TouchPhase.Ended && Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject)
		{
			animation.Play("driver");
			audio.Play();
			GameObject.Find("beacon").renderer.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}

using System;
using UnityEngine;

[Serializable]
public class billboard : MonoBehaviour
{
	public virtual void Update()
	{
		// Copies the camera's rotation so the object stays parallel to the view.
		transform.rotation = Camera.main.transform.rotation;
	}

	public virtual void Main()
	{
	}
}

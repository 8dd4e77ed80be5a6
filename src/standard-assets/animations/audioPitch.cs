using System;
using UnityEngine;

[Serializable]
public class audioPitch : MonoBehaviour
{
	public virtual void Update()
	{
		AudioSource audio = base.audio;
		audio.pitch = base.audio.pitch + p;
	}

	public virtual void Main()
	{
	}

	public float p;
}

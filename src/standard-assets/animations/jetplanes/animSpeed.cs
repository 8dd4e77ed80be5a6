using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class animSpeed : MonoBehaviour
{
	public virtual void Main()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)animation);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is AnimationState)) current = RuntimeServices.Coerce(current, typeof(AnimationState));
			AnimationState animationState = (AnimationState)current;
			animationState.speed = spd;
			UnityRuntimeServices.Update(enumerator, (object)animationState);
		}
	}

	public float spd;
}

/*
 * Spins a train wheel about z at dir × wheelSpeed degrees per second, -5 with the defaults.
 */
using UnityEngine;

[System.Serializable]
public class wheelTrain : MonoBehaviour {
	public float dir;
	public float wheelSpeed;
	
	/// <summary>
	/// These are defaults only: serialized inspector values replace them when the component loads.
	/// </summary>
	public wheelTrain()
	{
		dir=-1;
		wheelSpeed=5;
	}
	
	void Update()
	{
		transform.Rotate(0,0, Time.deltaTime*dir*wheelSpeed);
	}
}

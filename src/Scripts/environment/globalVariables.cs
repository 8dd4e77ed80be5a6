/*
 * Shared scene state that other scripts find through the object named globals: menu, time of day,
 * camera position, weather, environments, spawn point and scenery scroll speed. Update eases
 * snowIntensity up toward 1 and snowPower down toward 0.5 while snowy, and back toward 0 and 5
 * otherwise, at the given rates per second.
 */
using UnityEngine;

[System.Serializable]
public class globalVariables :  MonoBehaviour {
	public Menu menu;
	public DayTime dayTime;
	
	public CameraPos cameraPos;
	public Weather weather;
	
	public Environment[] environments;
	public int activeEnvironment;
	
	public Vector3 vehicleSpawnPos;
	
	public float scenarioSpeed;
	
	[HideInInspector] public float snowIntensity;
	[HideInInspector] public float snowPower = 5;
	public float snowIntensitySpeed;
	public float snowPowerSpeed;
	public void Update () {
		if( weather == Weather.snowy ) {
			// The limit is checked before stepping, so a value can pass its limit by up to one
			// frame's step.
			if( snowIntensity >= 1 ) {}
			else snowIntensity += snowIntensitySpeed * Time.deltaTime;
			if( snowPower <= 0.5 ) {}
			else snowPower -= snowPowerSpeed * Time.deltaTime;
		} else {
			if( snowIntensity <= 0 ) {}
			else snowIntensity -= snowIntensitySpeed * Time.deltaTime;
			if( snowPower >= 5 ) {}
			else snowPower += snowPowerSpeed * Time.deltaTime;
		}
	}
}

/*
 * Switches the main camera between a ground view and a sky view with an on-screen arrow button and
 * eases the camera toward the chosen pose. It fades the global audio in once the intro screen is
 * gone. Start caches the globals and the vehicle and ship spawners. OnGUI flips the envArrow mode,
 * records it in the globals and starts a spawn when none exists. Update applies the mode every
 * frame by resetting scenario speed, trimming extra spawned objects and moving the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class camera : MonoBehaviour
{
	public GUISkin guiSkin;

	public Texture2D envArrowUp;

	public Texture2D envArrowDn;

	public GameObject introScreen;

	/// <summary>
	/// True means the ground view with the up arrow shown; false means the sky view with the down
	/// arrow shown.
	/// </summary>
	private bool envArrow = true;

	private Vector3 actPos;

	private Vector3 camEnv0 = new Vector3(16f, 1f, -13f);

	private Vector3 camEnv1 = new Vector3(16f, 10f, -6f);

	private Quaternion actRot;

	private Vector3 camEnvRot0 = Vector3.zero;

	private Vector3 camEnvRot1 = new Vector3(9f, 0f, 0f);

	private GameObject v;

	private GameObject s;

	private changeVeh chv;

	private changeShip chs;

	private globalVariables glob;

	private int sceneSpeedReset;

	private int sceneSpeed;

	private int frameCount;

	private float dt;

	private int fps;

	private float updateRate = 4f;

	public virtual void Start()
	{
		transform.position = camEnv0;
		actPos = camEnv0;
		AudioListener.volume = 0f;
		glob = (globalVariables)GameObject.Find("globals").GetComponent(typeof(globalVariables));
		v = GameObject.Find("vehicles");
		s = GameObject.Find("ships");
		chv = (changeVeh)v.GetComponent(typeof(changeVeh));
		chs = (changeShip)s.GetComponent(typeof(changeShip));
		// Keeps the starting scenario speed so Update can restore it when returning to the ground
		// view.
		sceneSpeedReset = (int)glob.scenarioSpeed;
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		// No arrow is drawn while an intro screen object is still set.
		if (introScreen) return;
		if (envArrow)
		{
			// Both arrows share one rectangle: 20% of the screen in width and height, with its
			// top-left corner at 75% across and 70% down.
			if (GUI.Button(new Rect(Screen.width * 0.85f - Screen.width * 0.1f, Screen.height * 0.8f - Screen.height * 0.1f, Screen.width * 0.2f, Screen.height * 0.2f), envArrowUp))
			{
				envArrow = false;
				glob.cameraPos = CameraPos.sky;
				sceneSpeed = 0;
				// A ship is started only if none is present; changeShip.Rand spawns only in the
				// sky view, so cameraPos is set first.
				if (s.transform.childCount < 1) StartCoroutine(chs.Rand());
				if (v.transform.childCount > 0)
				{
					Vector3 localVelocity = v.transform.GetChild(0).transform.rigidbody.velocity;
					// Pushes the current vehicle 4 units per second faster along x when moving to
					// the sky view.
					localVelocity.x += 4;
					v.transform.GetChild(0).transform.rigidbody.velocity = localVelocity;
				}
			}
			return;
		}
		if (!GUI.Button(new Rect(Screen.width * 0.85f - Screen.width * 0.1f, Screen.height * 0.8f - Screen.height * 0.1f, Screen.width * 0.2f, Screen.height * 0.2f), envArrowDn)) return;
		envArrow = true;
		glob.cameraPos = CameraPos.ground;
		sceneSpeed = sceneSpeedReset;
		// Vehicles are respawned only on the way back to the ground view, because changeVeh does
		// not respawn in the sky view.
		if (v.transform.childCount < 1) StartCoroutine(chv.Rand());
		if (v.transform.childCount > 0)
		{
			float x2 = v.transform.GetChild(0).transform.rigidbody.velocity.x;
			Vector3 localVelocity2 = v.transform.GetChild(0).transform.rigidbody.velocity;
			localVelocity2.x = x2;
			v.transform.GetChild(0).transform.rigidbody.velocity = localVelocity2;
		}
	}

	public virtual void Update()
	{
		FadeInVolume();
		if (envArrow)
		{
			// A Lerp factor of 1 returns the target itself, so actPos is simply camEnv0 here.
			actPos = Vector3.Lerp(transform.position, camEnv0, 1f);
			actRot = Quaternion.Euler(camEnvRot0);
			glob.scenarioSpeed = sceneSpeedReset;
			// If a second vehicle has spawned, the oldest child is destroyed so one remains.
			if (v.transform.childCount > 1) Destroy(v.transform.GetChild(0).gameObject);
		}
		else
		{
			actPos = Vector3.Lerp(transform.position, camEnv1, 1f);
			actRot = Quaternion.Euler(camEnvRot1);
			glob.scenarioSpeed = 0;
			if (s.transform.childCount > 1) Destroy(s.transform.GetChild(0).gameObject);
		}
		// Each frame the camera closes a fraction of the remaining gap equal to Time.deltaTime,
		// which gives an easing approach that slows near the target.
		transform.position = Vector3.Lerp(transform.position, actPos, 1 * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, actRot, 1 * Time.deltaTime);
	}

	public virtual void FadeInVolume()
	{
		if (introScreen)
		{
			AudioListener.volume = 0f;
		}
		else if (AudioListener.volume < 1f)
		{
			// Rises by 0.01 per frame, so going from 0 to full volume takes about 100 frames.
			AudioListener.volume += 0.01f;
		}
		else
		{
			AudioListener.volume = 1f;
		}
	}

	public virtual void Main()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}

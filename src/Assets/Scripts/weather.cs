/*
 * Declares shared scene-setting enums and a clickable sky control. Each click advances weather
 * through sunny, rainy and snowy. It switches the sky and background textures, light intensity,
 * rain and snow particles, and the ambient clip on the dayNight component, and records the choice
 * in globalVariables. Day or night, read from the same globals, picks the brighter or darker
 * variant. Update makes the object pulse in size.
 */
using UnityEngine;

[System.Serializable]
public enum CameraPos {ground=0, sky=1}

[System.Serializable]
public enum DayTime {day=0, night=1}

[System.Serializable]
public enum Weather {sunny=0, rainy=1, snowy=2}

[System.Serializable]
public enum Menu {on=0, off=1}

[System.Serializable]
public class weather : MonoBehaviour
{
    public Texture skyClear;
    public Texture skyRainy;
    public Texture skySnowy;
    public Texture dayCloudyBg;
    public Texture nightCloudyBg;
    public Texture dayClearBg;
    public Texture nightClearBg;
    public Light sunLight;
    public GameObject background;
    public AudioClip soundDay;
    public AudioClip soundNight;
    public AudioClip soundSnowy;
    public AudioClip soundRainy;
    public GameObject particleSnow;
    public GameObject particleRain;
    public GameObject sunMoon;
    public dayNight sun;
    private globalVariables glob;
    /// <summary>
    /// i is the current weather step: 0 sunny, 1 rainy, 2 snowy.
    /// </summary>
    public int i;

    void Start()
    {
        glob = GameObject.Find("globals").GetComponent(typeof(globalVariables)) as globalVariables;
        sun = sunMoon.GetComponent(typeof(dayNight)) as dayNight;
    }

    void OnMouseUp()
    {
        // Steps 0→1→2→0, so the first click from the default 0 selects rain.
        if (i<2) {i++;}else{i=0;}
		// Sound stops first so the new clip can be assigned and restarted.
		sun.EnvSound.audio.Stop ();
        switch (i)
        {
            case 2:	// snowing
                // Snow and rain share the cloudy backgrounds, with intensity 0.6 by day and 0.2 by
                // night.
                renderer.material.mainTexture = skySnowy;
                if (glob.dayTime == DayTime.day)
                {
                    sunLight.intensity = 0.6f;
                    background.renderer.material.mainTexture = dayCloudyBg;
                }
                else
                {
                    sunLight.intensity = 0.2f;
                    background.renderer.material.mainTexture = nightCloudyBg;
                }
                glob.weather = Weather.snowy;
                particleRain.particleSystem.Stop();
                particleSnow.particleSystem.Play();
				sun.EnvSound.clip = soundSnowy;
				sun.EnvSound.audio.Play();
                break;

            case 1:	// rainny
                renderer.material.mainTexture = skyRainy;
                if (glob.dayTime == DayTime.day)
                {
                    sunLight.intensity = 0.6f;
                    background.renderer.material.mainTexture = dayCloudyBg;
                }
                else
                {
                    sunLight.intensity = 0.2f;
                    background.renderer.material.mainTexture = nightCloudyBg;
                }
                glob.weather = Weather.rainy;
                particleRain.particleSystem.Play();
                particleSnow.particleSystem.Stop();
				sun.EnvSound.clip = soundRainy;
				sun.EnvSound.audio.Play();
                break;

            // Only the clear weather chooses its clip by time of day.
            case 0:	// sunny
                glob.weather = Weather.sunny;
                particleRain.particleSystem.Stop();
                particleSnow.particleSystem.Stop();
                renderer.material.mainTexture = skyClear;
                if (glob.dayTime == DayTime.day)
                {
                    sunLight.intensity = 1.0f;
                    background.renderer.material.mainTexture = dayClearBg;
					sun.EnvSound.clip = soundDay;
					sun.EnvSound.audio.Play();
                }
                else
                {
                    sunLight.intensity = 0.3f;
                    background.renderer.material.mainTexture = nightClearBg;
					sun.EnvSound.clip = soundNight;
					sun.EnvSound.audio.Play();
                }
                break;
        }
    }

    void Update()
    {
        // The scale swings between 8 and 10 on all axes, once every 2π/5 ≈ 1.26 seconds.
        transform.localScale = new Vector3(Mathf.Sin(5 * Time.time) + 9f, Mathf.Sin(5 * Time.time) + 9f, Mathf.Sin(5 * Time.time) + 9f);
    }
}

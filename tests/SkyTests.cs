/*
 * Taps the sun and the sky of a started game and checks the light, background, ambient sound and
 * lamp cones that each mix of day, night and weather gives. A helper reads these from the sun's
 * script and from every lamp cone, so each test names only the values it expects. A last test
 * samples the windmill, the balloon, the police lamp, the ship's horn and the flare over frames.
 */
using UnityEngine;
using Xunit;

// Jobs 11, 12 and 14: day and night, the weather and the small animations, and the rules they rest on.
public class SkyTests
{
	// The sun's animation, the light, the background, the ambient sound and the lamps.
	static void AssertSky(string clip, float light, string background, string sound, bool lamps)
	{
		var day = Game.Get<dayNight>("sun");
		// A null clip skips the animation check, for steps where only the weather changed.
		if (clip != null) Assert.Equal(clip, day.animObj.animation.played);
		Assert.Equal(light, day.sunLight.intensity);
		Assert.Equal(background, day.background.renderer.material.mainTexture.name);
		Assert.Equal(sound, day.EnvSound.clip.name);
		Assert.True(day.EnvSound.isPlaying);
		// Every lamp cone in the scene must agree, including those on vehicles and trains.
		foreach (GameObject lamp in Object.FindObjectsOfType(typeof(GameObject)))
			if (lamp.name == "lampCone") Assert.Equal(lamps, lamp.renderer.enabled);
	}

	[Fact]
	public void SunSwitchesNightAndDay()
	{
		var game = Game.Started();
		// Waits for a vehicle other than the motorbike, then for a train, so that the lamp check
		// also covers the cones they carry.
		game.Vehicle(v => v.name != "motorbike(Clone)");
		game.Arrival("trains");
		game.Run("tap sun");
		Assert.Equal(DayTime.night, Game.Get<globalVariables>("globals").dayTime);
		AssertSky("day2Night", 0.3f, "nightClear", "soundNight", true);
		game.Run("tap sun");
		AssertSky("night2Day", 1, "dayClear", "soundDay", false);
	}

	[Fact]
	public void SkyCyclesSunnyRainySnowyAndSunnyAgain()
	{
		var game = Game.Started();
		var sky = GameObject.Find("sky");
		var glob = Game.Get<globalVariables>("globals");
		float scale = sky.transform.localScale.x;
		// Each sky tap moves the weather one step. Sunny gives light 1 and the clear day
		// background; rainy and snowy give 0.6 and the cloudy one.
		foreach (var (weather, texture, rain, snow, sound) in new[] { (Weather.rainy, "skyRainy", true, false, "soundRainy"), (Weather.snowy, "skySnowy", false, true, "soundSnowy"), (Weather.sunny, "skyClear", false, false, "soundDay") })
		{
			game.Run("tap sky");
			Assert.Equal(weather, glob.weather);
			Assert.Equal(texture, sky.renderer.material.mainTexture.name);
			Assert.Equal(rain, GameObject.Find("rain").particleSystem.isPlaying);
			Assert.Equal(snow, GameObject.Find("snow").particleSystem.isPlaying);
			AssertSky(null, weather == Weather.sunny ? 1 : 0.6f, weather == Weather.sunny ? "dayClear" : "dayCloudy", sound, false);
		}
		Assert.NotEqual(scale, sky.transform.localScale.x);
	}

	[Fact]
	public void CloudsDimTheDayAndTheNightAndKeepTheirSound()
	{
		var game = Game.Started();
		// Night, then rain: light 0.2. The rainy sound stays through both sun taps, and two more
		// sky taps (rain to snow to sun) give the clear night at 0.3.
		game.Run("tap sun", "tap sky");
		AssertSky(null, 0.2f, "nightCloudy", "soundRainy", true);
		game.Run("tap sun");
		AssertSky("night2Day", 0.6f, "dayCloudy", "soundRainy", false);
		game.Run("tap sun");
		AssertSky("day2Night", 0.2f, "nightCloudy", "soundRainy", true);
		game.Run("tap sky", "tap sky");
		AssertSky(null, 0.3f, "nightClear", "soundNight", true);
	}

	[Fact]
	public void SmallAnimationsTurnWrapFaceAndTint()
	{
		var game = Game.Started();
		var windmill = GameObject.Find("windmill").transform;
		var balloon = GameObject.Find("balloon").transform;
		float turned = 0, last = 0;
		int wraps = 0;
		for (int i = 0; i < 60; i++, game.Run("frames 1"))
		{
			// This is a rotation component, not degrees. The test expects it to climb past 0.9 and
			// drop back exactly once within 60 frames, which counts as one wrap.
			float z = windmill.localRotation.z;
			Assert.InRange(z, 0, 0.92f);
			if (z < last) wraps++;
			turned = System.Math.Max(turned, last = z);
			// The balloon's x component stays 0 while its y grows, so it turns only about y.
			Assert.Equal(0, balloon.localRotation.x);
		}
		Assert.True(turned >= 0.9f && wraps == 1);
		Assert.True(balloon.localRotation.y > 0);

		game.Vehicle(v => v.name == "police(Clone)");
		var lamp = GameObject.Find("police(Clone)/lampCone").renderer.material.colors;
		Assert.Equal(new Color(0, 0, 1, 1), lamp["_Emission"]);
		Assert.Equal(new Color(0, 0, 1, 1), lamp["_SpecColor"]);
		game.Run("press 680 380");
		var horn = game.Arrival("ships").audio;
		game.Run("frames 30");
		float pitch = horn.pitch;
		game.Run("frames 10");
		Assert.Equal(pitch + 0.01f, horn.pitch, 4);
		// Compared as strings, so ToString's two-decimal rounding absorbs float noise. The tilt of
		// 1 to 9 degrees follows from the press above, which puts the camera in the sky view.
		var view = Camera.main.transform.eulerAngles;
		Assert.Equal(view.ToString(), GameObject.Find("flare").transform.eulerAngles.ToString());
		Assert.InRange(view.x, 1, 9);
	}
}

/*
 * Drives the started game's vehicles, the truck's trailer, the speedometer and the tappable
 * characters, and checks their speeds, colours, lamps, sounds and animations. Game.Vehicle throws
 * each arrival into the trigger at x 37 until the wanted one comes, so a test can pick a kind of
 * vehicle. Swipes go through the player as one moved touch carrying the given delta followed by a
 * lift, and speed limits are read from the rigidbody's velocity after each command.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 3 to 6: traffic, trailers, the speedometer and the characters, and the rules they rest on.
public class TrafficTests
{
	/// <summary>
	/// Reads every Color field of a fresh vehTint by reflection, giving the palette that a tinted
	/// car body or driver must come from.
	/// </summary>
	static readonly Color[] colours = typeof(vehTint).GetFields().Where(f => f.FieldType == typeof(Color)).Select(f => (Color)f.GetValue(new vehTint())).ToArray();

	[Fact]
	public void VehiclesDriveRightAndTheNextComesAtTheRoadsEnd()
	{
		var game = Game.Started();
		var car = game.Vehicle(v => v.name == "police(Clone)");
		var vehicles = Game.Get<changeVeh>("vehicles");
		Assert.Same(vehicles.transform, car.transform.parent);
		Assert.Contains(car.renderer.material.colors["_Color"], colours);
		// The driver's fourth material is the one expected to carry a tint.
		Assert.Contains(GameObject.Find("driver").renderer.materials[3].colors["_Color"], colours);
		Assert.False(GameObject.Find("police(Clone)/lampCone").renderer.enabled);
		float x = car.transform.position.x, wheel = GameObject.Find("wheel1").transform.eulerAngles.z;
		game.Run("frames 30");
		// Thirty frames are one second, in which the car should cover 5 units to the right.
		Assert.Equal(x + 5, car.transform.position.x, 3);
		Assert.NotEqual(wheel, GameObject.Find("wheel1").transform.eulerAngles.z);
		float pitch = car.audio.pitch;
		// A swipe with delta 20, 5 counts as rightward and should add 0.5, taking the speed from 5
		// to 5.5, and it should raise the engine pitch.
		game.Run("swipe 20 5");
		Assert.Equal(5.5f, car.rigidbody.velocity.x);
		Assert.True(car.audio.pitch > pitch);
		// In the sky view the engine should be nearly silent after 60 frames. The second press
		// returns to the ground view.
		game.Run("press 680 380", "frames 60");
		Assert.True(car.audio.volume < 0.02f);
		game.Run("press 680 380");
		// The last position before the trigger took the car should lie just short of x 37, since
		// each frame moves it only part of a unit.
		Assert.InRange(game.Travel(car.transform), 36.6f, 37);
		Assert.NotEqual("police(Clone)", game.Arrival("vehicles").name);
	}

	[Fact]
	public void SwipesSpeedUpSlowDownAndBrakeWithinOneAndTwentyFive()
	{
		var game = Game.Started();
		var car = game.Vehicle(v => v.GetComponent(typeof(vehicle))).rigidbody;
		var brake = GameObject.Find("a").audio;
		// Traced limits: a right swipe stops at 25 (24.8 gives 25); an up swipe takes off 0.5 (12
		// gives 11.5); an up-left swipe takes off 2.5 (11.5 gives 9 with no brake sound, 13 gives
		// 10.5 with it); an up swipe followed by an up-left swipe from 5.2 ends at 5, not below.
		car.velocity = new Vector3(24.8f, 0, 0);
		game.Run("swipe 20 5");
		Assert.Equal(25, car.velocity.x);
		car.velocity = new Vector3(12, 0, 0);
		game.Run("swipe 0 20");
		Assert.Equal(11.5f, car.velocity.x);
		game.Run("swipe -10 20");
		Assert.Equal(9, car.velocity.x);
		Assert.False(brake.isPlaying);
		car.velocity = new Vector3(13, 0, 0);
		game.Run("swipe -10 20");
		Assert.Equal(10.5f, car.velocity.x);
		Assert.True(brake.isPlaying);
		car.velocity = new Vector3(5.2f, 0, 0);
		game.Run("swipe 0 20", "swipe -10 20");
		Assert.Equal(5, car.velocity.x);
		// Outside swipes, a single frame pulls any speed back within 1 to 25: 30 gives 25 and 0.5
		// gives 1.
		car.velocity = new Vector3(30, 0, 0);
		game.Run("frames 1");
		Assert.Equal(25, car.velocity.x);
		car.velocity = new Vector3(0.5f, 0, 0);
		game.Run("frames 1");
		Assert.Equal(1, car.velocity.x);

		// The motorbike brakes on a swipe up, and a swipe up and left does nothing.
		var bike = game.Vehicle(v => v.name == "motorbike(Clone)").rigidbody;
		bike.velocity = new Vector3(13, 0, 0);
		game.Run("swipe 0 20");
		Assert.Equal(10.5f, bike.velocity.x);
		Assert.True(GameObject.Find("a").audio.isPlaying);
		game.Run("swipe -10 20");
		Assert.Equal(10.5f, bike.velocity.x);
		bike.velocity = new Vector3(30, 0, 0);
		game.Run("frames 1");
		Assert.Equal(25, bike.velocity.x);
	}

	[Fact]
	public void TheNextVehicleIsNeverTheLastOneAgainAndTheCameraKeepsOne()
	{
		var game = Game.Started();
		var names = new List<string>();
		// Collects 20 arrivals in a row. No two in a row may match, and exactly three kinds must
		// appear.
		game.Vehicle(v => { names.Add(v.name); return names.Count == 20; });
		Assert.All(names.Zip(names.Skip(1)), pair => Assert.NotEqual(pair.First, pair.Second));
		Assert.Equal(3, names.Distinct().Count());

		var vehicles = Game.Get<changeVeh>("vehicles");
		var first = vehicles.selectedVehicle;
		// Starting the change by hand while a vehicle is out should remove the old one within 10
		// frames and leave exactly one.
		vehicles.StartCoroutine(vehicles.Rand());
		game.Run("frames 10");
		Assert.False(first);
		Assert.Equal(1, vehicles.transform.childCount);
	}

	[Fact]
	public void LampsAreLitWhenAVehicleComesAtNightAndDarkByDay()
	{
		var game = Game.Started();
		game.Run("tap sun");
		game.Vehicle(v => v.name == "police(Clone)");
		Assert.True(GameObject.Find("police(Clone)/lampCone").renderer.enabled);
		game.Run("tap sun");
		game.Vehicle(v => v.name == "truck(Clone)");
		Assert.False(GameObject.Find("truck(Clone)/lampCone").renderer.enabled);
	}

	[Fact]
	public void TruckTowsItsTrailerOffsetBehindWithItsWheelsTurning()
	{
		var game = Game.Started();
		// The first call waits for a truck without a trailer under its hitch and the second for
		// one with a trailer, so the trailer comes on some trucks and not on others.
		game.Vehicle(v => v.name == "truck(Clone)" && GameObject.Find("hitch").transform.childCount == 0);
		var truck = game.Vehicle(v => v.name == "truck(Clone)" && GameObject.Find("hitch").transform.childCount == 1);
		game.Run("frames 30");
		// The trailer should run 7 units behind on x, with its wheels at the truck's wheel angle.
		Assert.Equal(truck.transform.position.x - 7, GameObject.Find("trailer(Clone)").transform.position.x, 3);
		Assert.Equal(GameObject.Find("truck(Clone)/wheel1").transform.eulerAngles.z, GameObject.Find("trailer(Clone)/wheel1").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void SpeedometerShowsTheSpeedAndATapSwitchesItBetweenFastAndSlow()
	{
		var game = Game.Started();
		var car = game.Vehicle(v => true).rigidbody;
		var needle = GameObject.Find("needle").transform;
		// The needle angle is (690 - 10 * speed) mod 360. At 25 this gives 690 - 250 = 440, and
		// 440 mod 360 = 80, which is what the check after the first tap expects.
		Assert.Equal((690 - 10 * car.velocity.x) % 360, needle.eulerAngles.z, 2);
		game.Run("tap speedometer");
		Assert.Equal(25, car.velocity.x);
		game.Run("frames 1");
		Assert.Equal(80, needle.eulerAngles.z, 2);
		game.Run("tap speedometer");
		Assert.Equal(2, car.velocity.x);

		// With no vehicle the switch resets: the first tap on the next one makes it fast.
		game.Run("tap speedometer");
		// Compares against the previous rigidbody, so any later arrival qualifies, even one of the
		// same kind.
		car = game.Vehicle(v => v.GetComponent(typeof(Rigidbody)) != car).rigidbody;
		game.Run("tap speedometer");
		Assert.Equal(25, car.velocity.x);
	}

	[Fact]
	public void TappedCharactersActAndSpeak()
	{
		var game = Game.Started();
		game.Vehicle(v => v.name == "police(Clone)");
		var beacon = GameObject.Find("beacon");
		Assert.False(beacon.renderer.enabled);
		// Both the driver and the cop should play the clip named driver and speak, and tapping
		// them should light the beacon.
		game.Run("tap driver", "tap cop", "frames 10");
		foreach (var name in new[] { "driver", "cop" })
		{
			Assert.Equal("driver", GameObject.Find(name).animation.played);
			Assert.True(GameObject.Find(name).audio.isPlaying);
		}
		Assert.True(beacon.renderer.enabled);
		var colours = new HashSet<Color>();
		for (int i = 0; i < 30; i++, game.Run("frames 1"))
		{
			var colour = beacon.renderer.material.colors["_Color"];
			// The beacon's colour follows its rotation's x component: below 0.45 it is the blue
			// (0, 0.4, 1, 1), otherwise red. Over 30 frames both colours must show.
			Assert.Equal(beacon.transform.rotation.x < 0.45f ? new Color(0, 0.4f, 1, 1) : Color.red, colour);
			colours.Add(colour);
		}
		Assert.Equal(2, colours.Count);

		var bike = game.Vehicle(v => v.name == "motorbike(Clone)");
		float y = bike.transform.position.y, speed = bike.rigidbody.velocity.x;
		// Tapping the rider should tilt the bike (rotation z between 0.4 and 0.45), lift it and
		// speed it up.
		game.Run("tap rider", "frames 20");
		Assert.True(GameObject.Find("rider").audio.isPlaying);
		Assert.InRange(bike.transform.rotation.z, 0.4f, 0.45f);
		Assert.True(bike.transform.position.y > y && bike.rigidbody.velocity.x > speed);
	}

	[Fact]
	public void TappedPilotMakesItsPlaneDoItsStunt()
	{
		var game = Game.Started();
		game.Next("planes", 48.5f, p => p.name == "propeller(Clone)");
		var stunts = GameObject.Find("body").animation;
		var pilot = Game.Get<driver>("pilot");
		// Each planeAnim value picks a stunt clip and its playback speed on the plane's body; the
		// speeds are compared exactly.
		foreach (var (planeAnim, stunt, speed) in new[] { (1, "rotation_x_360", 0.15f), (2, "anim_heli", 1), (3, "anim_baloon", 0.2f) })
		{
			pilot.planeAnim = planeAnim;
			game.Run("tap pilot");
			Assert.Equal(stunt, stunts.played);
			Assert.Equal(speed, stunts[stunt].speed);
		}
		Assert.Equal("driver", pilot.animation.played);
		Assert.True(pilot.audio.isPlaying);
	}
}

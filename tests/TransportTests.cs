/*
 * Runs trains, planes, ships and the scrolling scenery in a started game and checks where each
 * appears, how fast and in which direction it moves, and where its trigger takes it. Game.Arrival
 * waits for something to appear under a holder, and Game.Travel follows it until it is gone,
 * giving its last position. Moving an object by hand onto a trigger's position stands in for a
 * long wait. The last test checks that the triggers take only their own kind of object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 7 to 10: trains, planes, ships and the scenery, and the trigger rules they rest on.
public class TransportTests
{
	[Fact]
	public void TrainsRunLeftWithTheirWagonsAndAreReplacedAtTheTrigger()
	{
		var game = Game.Started();
		game.Run("tap sun");
		var locomotive = game.Arrival("trains");
		float x = locomotive.position.x;
		Assert.InRange(x, 40, 42);
		// Default float formatting gives exactly 3 and 15.4, so the train's height and depth must
		// be exact.
		Assert.Equal("(3, 15.4)", string.Format("({0}, {1})", locomotive.position.y, locomotive.position.z));
		game.Run("frames 30");
		// Over 30 frames (one second) the locomotive should go 8 units left, with the wagon 6
		// units behind it on the right.
		Assert.Equal(x - 8, locomotive.position.x, 3);
		Assert.Equal(locomotive.position.x + 6, GameObject.Find("wagon").transform.position.x, 3);
		Assert.NotEqual(0, GameObject.Find("train(Clone)/wheel").transform.eulerAngles.z);
		// The sun tap at the start makes it night, so the train's lamp should be lit.
		Assert.True(GameObject.Find("train(Clone)/lampCone").renderer.enabled);
		Assert.InRange(game.Travel(locomotive), -26.3f, -26);
		Assert.NotNull(game.Arrival("trains"));
	}

	[Fact]
	public void PlanesFlyAcrossFromEitherSideAndBlinkAtNight()
	{
		var game = Game.Started();
		var change = Game.Get<changePlane>("planes");
		var seen = new HashSet<string>();
		// Keeps taking planes, up to 100 arrivals, until four name and direction pairs have been
		// seen.
		for (int n = 0; n < 100 && seen.Count < 4; n++)
		{
			var plane = game.Arrival("planes");
			bool jet = plane.tag == "jetplanes", right = change.planeSpeed > 0;
			// Planes moving right start at x -12 and those moving left at 43. Jets fly 2 higher (8
			// or 9) and deeper (z 22 against 12).
			Assert.Equal(right ? -12 : 43, plane.position.x);
			Assert.Contains(plane.position.y - (jet ? 2 : 0), new[] { 6f, 7f });
			Assert.Equal(jet ? 22 : 12, plane.position.z);
			seen.Add(plane.name + right);
			game.Run("frames 1");
			if (jet)
			{
				Assert.Equal(2, GameObject.Find("jet(Clone)").animation["jet_fly"].speed);
				var roll = plane.rotation;
				game.Run("frames 1");
				Assert.NotEqual(roll, plane.rotation);
			}
			else
			{
				Assert.Equal(Color.red, GameObject.Find("wingLight").transform.light.color);
				var blink = GameObject.Find("blinkLight").renderer;
				int lit = 0;
				// Over 61 frames the blink light should stay dark by day and be lit for about half
				// the frames at night. The sun is then tapped back to day.
				for (int i = 0; i < 61; i++, game.Run("frames 1")) lit += blink.enabled ? 1 : 0;
				Assert.Equal(0, lit);
				game.Run("tap sun");
				for (int i = 0; i < 61; i++, game.Run("frames 1")) lit += blink.enabled ? 1 : 0;
				Assert.InRange(lit, 29, 31);
				game.Run("tap sun");
			}
			// Until all four pairs are seen, the plane is sent to x 48.5 to make way for the next
			// one. The last plane is left to fly on and should end near 47.5 going right or -17.5
			// going left.
			if (seen.Count < 4)
			{
				plane.position = new Vector3(48.5f, plane.position.y, plane.position.z);
				game.Run("frames 1");
			}
			else Assert.InRange(Math.Abs(game.Travel(plane) - (right ? 47.5f : -17.5f)), 0, 0.3f);
		}
		Assert.Equal(4, seen.Count);
		Assert.NotNull(game.Arrival("planes"));
	}

	[Fact]
	public void ShipsSailOnlyInTheSkyViewAndTheOlderOfTwoGoes()
	{
		var game = Game.Started();
		var change = Game.Get<changeShip>("ships");
		game.Run("frames 60");
		// In the ground view no ship should come, even after 60 frames.
		Assert.Equal(0, change.transform.childCount);
		game.Run("press 680 380");
		var ship = game.Arrival("ships");
		bool right = change.shipSpeed > 0;
		// Ships moving right start at (-23, 0, 34) and those moving left at (55, 0, 34). They
		// should end near 59 or -27.
		Assert.Equal(new Vector3(right ? -23 : 55, 0, 34).ToString(), ship.position.ToString());
		Assert.InRange(Math.Abs(game.Travel(ship) - (right ? 59 : -27)), 0, 0.1f);
		var next = game.Arrival("ships");
		// Starting the change by hand while a ship is out should remove the older ship, leaving
		// one.
		change.StartCoroutine(change.Rand());
		game.Run("frames 3");
		Assert.False(next);
		Assert.Equal(1, change.transform.childCount);

		game.Run("press 680 380");
		// After returning to the ground view, the ship is put at x 59 to be taken, and no new one
		// should come in 150 frames.
		change.transform.GetChild(0).position = new Vector3(59, 0, 34);
		game.Run("frames 150");
		Assert.Equal(0, change.transform.childCount);
	}

	[Fact]
	public void SceneryScrollsAndTheFirstSceneMovesToTheEndOfTheRow()
	{
		var game = Game.Started();
		var row = GameObject.Find("syncScene").transform;
		var glob = Game.Get<globalVariables>("globals");
		// Two sky taps make it snowy, and every scene in the row should then carry the globals'
		// snow intensity and power.
		game.Run("tap sky", "tap sky", "frames 30");
		Assert.All(Enumerable.Range(0, 3).Select(i => row.GetChild(i).renderer.material.floats), floats =>
		{
			Assert.Equal(glob.snowIntensity, floats["_intensity"]);
			Assert.Equal(glob.snowPower, floats["_power"]);
		});
		float x = row.position.x;
		game.Run("frames 30");
		// The row should scroll 3 units left a second.
		Assert.Equal(x - 3, row.position.x, 3);
		var first = row.GetChild(0);
		// The first scene should be last seen between x -24.1 and -24. A clone should then take
		// the end of the row, 40 past the scene before it, keeping three scenes.
		Assert.InRange(game.Travel(first), -24.1f, -24);
		Assert.Equal(3, row.childCount);
		Assert.EndsWith("(Clone)", row.GetChild(2).name);
		Assert.Equal(40, row.GetChild(2).position.x - row.GetChild(1).position.x, 3);

		// Two frames after switching to the sky view, the row stops scrolling.
		game.Run("press 680 380", "frames 2");
		x = row.position.x;
		game.Run("frames 30");
		Assert.Equal(x, row.position.x);
	}

	[Fact]
	public void TriggersIgnoreTerrainAndWhatIsNotTheirs()
	{
		var game = Game.Started();
		game.Run("press 680 380");
		var car = game.Vehicle(v => true).transform;
		var terrain = GameObject.Find("hills").transform;
		// Positions of each holder's trigger. The terrain is put 5 above each one, and the car on
		// each one other than the vehicles' own, and whatever the holder has out must survive
		// both.
		var triggers = new[] { ("vehicles", new Vector3(40, 1, 0)), ("trains", new Vector3(-30, 3, 15.4f)), ("planes", new Vector3(-20, 7, 17)), ("ships", new Vector3(-30, 0, 34)) };
		foreach (var (holder, trigger) in triggers)
		{
			var kept = game.Arrival(holder);
			terrain.position = trigger + new Vector3(0, 5, 0);
			game.Run("frames 2");
			Assert.True(kept);
			if (holder == "vehicles") continue;
			car.position = trigger;
			game.Run("frames 2");
			Assert.True(kept);
		}
	}
}

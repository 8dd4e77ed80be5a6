using System;
using System.IO;
using UnityEngine;

// The player on its own scene: typed commands in, what it prints out; the scene is read back.
class Game
{
	readonly StringWriter output = new StringWriter();
	readonly Player player;

	public Game()
	{
		// Opening a link and quitting print to the console, so the output taken here is what Run
		// returns.
		Console.SetOut(output);
		player = new Player();
	}

	// The game with its intro tapped away.
	public static Game Started()
	{
		var game = new Game();
		game.Run("tap intro");
		return game;
	}

	public string Run(params string[] commands)
	{
		// Emptied first, so each call returns only its own commands' output.
		output.GetStringBuilder().Clear();
		foreach (var command in commands) player.Run(command);
		return output.ToString();
	}

	// Runs frames until something comes under HOLDER; it stands where it was put.
	public Transform Arrival(string holder)
	{
		var things = GameObject.Find(holder).transform;
		// 151 frames cover the longest random wait of 5 seconds at 30 frames a second.
		for (int i = 0; i < 151 && things.childCount == 0; i++) Run("frames 1");
		return things.GetChild(0);
	}

	// Runs frames while the thing lives; its last position before the trigger took it.
	public float Travel(Transform thing)
	{
		float x = thing.position.x;
		for (int i = 0; i < 1000 && thing; i++, Run("frames 1")) x = thing.position.x;
		Xunit.Assert.False(thing);
		return x;
	}

	// Sends each thing that comes under HOLDER into the trigger at the far end, at x = END, until one
	// comes that is wanted.
	public GameObject Next(string holder, float end, Func<GameObject, bool> wanted)
	{
		var things = GameObject.Find(holder).transform;
		for (int i = 0; i < 1000; i++)
		{
			Run("frames 3");
			if (things.childCount == 0) continue;
			var thing = things.GetChild(0);
			Run("frames 1");
			if (wanted(thing.gameObject)) return thing.gameObject;
			// Moved to the far trigger so it is removed and the holder spawns another.
			thing.position = new Vector3(end, thing.position.y, thing.position.z);
		}
		throw new InvalidOperationException("nothing wanted came under " + holder);
	}

	public GameObject Vehicle(Func<GameObject, bool> wanted) { return Next("vehicles", 37, wanted); }

	public static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
}

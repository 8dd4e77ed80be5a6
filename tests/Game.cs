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
		Console.SetOut(output);
		player = new Player();
	}

	public string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var command in commands) player.Run(command);
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
}

// The start: loads the game's scene on the stand-in of the engine, runs its loop and turns typed
// commands, one a line, into what a child's finger or a key would give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Player
{
	public Player()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Scene.Build();
		Engine.Load();
	}

	public static void Main()
	{
		var player = new Player();
		string line;
		while ((line = Console.ReadLine()) != null && player.Run(line)) { }
	}

	// Runs one command; false once the game has quit.
	public bool Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var name = string.Join(" ", words.Skip(1));
		try
		{
			switch (words.FirstOrDefault())
			{
				case "frames": Frames(int.Parse(words[1])); break;
				case "tap": Tap(Find(name)); break;
				case "swipe":
					Touch(null, TouchPhase.Moved, new Vector2(float.Parse(words[1]), float.Parse(words[2])));
					Touch(null, TouchPhase.Ended, new Vector2());
					break;
				case "press":
					Input.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
					Frames(1);
					break;
				case "key":
					Input.keyUp = Enum.Parse<KeyCode>(words[1]);
					Frames(1);
					break;
				case "show": Show(Find(name)); break;
				case null: break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException)
		{
			Console.WriteLine(e.Message);
		}
		return !Engine.quit;
	}

	static GameObject Find(string name) { return GameObject.Find(name) ?? throw new KeyNotFoundException("no object " + name + " in the scene"); }

	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++)
		{
			Engine.Frame();
			Input.Clear();
		}
	}

	// One frame of a touch in the given phase, on the target's screen point or the screen's centre.
	static void Touch(GameObject target, TouchPhase phase, Vector2 delta)
	{
		var at = target ? Camera.main.WorldToScreenPoint(target.transform.position) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Input.target = target;
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(at.x, at.y), deltaPosition = delta } };
		Input.mousePosition = at;
		Input.mouseDown = phase == TouchPhase.Began;
		Frames(1);
	}

	// The finger goes down on the object, is held one frame, and is lifted.
	static void Tap(GameObject target)
	{
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended }) Touch(target, phase, new Vector2());
	}

	static void Show(GameObject go)
	{
		var t = go.transform;
		Console.WriteLine("{0} at {1}, rotation {2}, scale {3}", go.name, t.position, t.eulerAngles, t.localScale);
		Console.WriteLine("  children: " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name)));
		foreach (var c in go.components.Where(c => !(c is Transform)))
			Console.WriteLine("  " + (c is MonoBehaviour ? c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Select(f => f.Name + " = " + Text(f.GetValue(c)))) : c.ToString()));
	}

	static string Text(object value)
	{
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		if (value is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : value.ToString();
	}
}

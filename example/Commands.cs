// The start: plays the engine's part for the game's scripts, and the player's and the physics'
// part. It loads scene 0 and runs frames, then reads commands from standard input, one a line
// (README.md lists them), printing the log as it goes; the end of input quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>How far the car moves in a frame of a jump, in scene units.</summary>
	const float Step = 2;

	static void Main (string[] args)
	{
		Boot (args.Contains ("--auto-adapt"));
		string line;
		while ((line = Console.ReadLine ()) != null)
			Execute (line);
		// The engine saves PlayerPrefs when the program quits.
		PlayerPrefs.Save ();
	}

	/// <summary>Registers the scenes, loads scene 0 and runs the frames that reach the main menu.</summary>
	public static void Boot (bool autoAdapt)
	{
		Scenes.AutoAdapt = autoAdapt;
		Scenes.Register ();
		Host.Load ("Splash");
		Host.Run (2);
	}

	public static void Execute (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float Number (int i) => float.Parse (words[i], CultureInfo.InvariantCulture);
		try {
			switch (words.FirstOrDefault ()) {
			case null:
				break;
			case "tap":
				Tap (words[1], words.ElementAtOrDefault (2));
				break;
			case "set":
				Drag (words[1], Number (2));
				break;
			case "key":
				var key = Enum.Parse<KeyCode> (words[1]);
				Host.HoldKey (key, true);
				Host.Run (Number (2));
				Host.HoldKey (key, false);
				break;
			case "wait":
				Host.Run (Number (1));
				break;
			case "jump":
				Jump (Number (1));
				break;
			case "enter":
				Enter (words[1]);
				break;
			case "load":
				Host.Load (words[1]);
				Host.Frame ();
				break;
			case "show":
				Show ();
				break;
			case "fps":
				Host.FrameTime = 1 / Number (1);
				break;
			default:
				Console.WriteLine ("Unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidOperationException) {
			Console.WriteLine ("Cannot do: " + line);
		}
	}

	static IEnumerable<GameObject> Active () => Host.Objects.Where (g => g.activeInHierarchy);

	/// <summary>A click on a button: the public method on the active script that has it.</summary>
	static void Tap (string method, string argument)
	{
		foreach (var b in Active ().SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.enabled)) {
			var m = b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m == null)
				continue;
			var parameters = m.GetParameters ();
			Host.Invoke (b, m, parameters.Length == 0 ? null
				: new[] { Convert.ChangeType (argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
			Host.Frame ();
			return;
		}
		Console.WriteLine ("Nothing to tap: " + method);
	}

	static void Drag (string name, float value)
	{
		var slider = Active ().Where (g => g.name == name).Select (g => g.GetComponent<Slider> ()).FirstOrDefault (s => s != null);
		if (slider == null) {
			Console.WriteLine ("No slider to drag: " + name);
			return;
		}
		slider.value = value;
		slider.onValueChanged?.Invoke (value);
		Host.Frame ();
	}

	/// <summary>The car whose turn it is: its Player is enabled and it is still in play.</summary>
	static GameObject Turn ()
	{
		var car = Active ().FirstOrDefault (g => g.GetComponent<Player> ()?.enabled == true);
		if (car == null)
			Console.WriteLine ("No car's turn");
		return car;
	}

	static void Touch (GameObject car, GameObject trigger)
	{
		car.SendMessage ("OnTriggerEnter", trigger.GetComponent<Collider> ());
		Host.Frame ();
	}

	static void Enter (string tag)
	{
		var car = Turn ();
		var trigger = GameObject.FindGameObjectWithTag (tag);
		if (trigger == null)
			Console.WriteLine ("No trigger tagged " + tag);
		else if (car != null)
			Touch (car, trigger);
	}

	/// <summary>
	/// The physics of a jump: a released car enters the "point" trigger, climbs height units above
	/// it, falls back and enters the "ground" trigger.
	/// </summary>
	static void Jump (float height)
	{
		var car = Turn ();
		if (car == null)
			return;
		var point = GameObject.FindGameObjectWithTag ("point");
		if (car.GetComponent<Rigidbody> ().isKinematic || point == null) {
			Console.WriteLine ("The car is not on its way to the ramp");
			return;
		}
		var ground = GameObject.FindGameObjectWithTag ("ground");
		var at = point.transform.position;
		car.transform.position = at;
		Touch (car, point);
		for (float y = at.y; y < at.y + height;)
			Move (car, y = Math.Min (y + Step, at.y + height));
		for (float y = at.y + height; y > ground.transform.position.y;)
			Move (car, y = Math.Max (y - Step, ground.transform.position.y));
		Touch (car, ground);
	}

	static void Move (GameObject car, float y)
	{
		car.transform.position = new Vector3 (car.transform.position.x, y, car.transform.position.z);
		Host.Frame ();
	}

	/// <summary>The scene's name, and each active object with a Text, Slider, Button or Image.</summary>
	static void Show ()
	{
		Console.WriteLine ("Scene: " + Host.SceneName);
		foreach (var g in Active ()) {
			var parts = new List<string> ();
			if (g.GetComponent<Text> () is Text text)
				parts.Add ($"\"{text.text}\"");
			if (g.GetComponent<Slider> () is Slider slider)
				parts.Add ("value " + slider.value);
			if (g.GetComponent<Button> () is Button button)
				parts.Add (button.interactable ? "interactable" : "not interactable");
			if (g.GetComponent<Image> () is Image image)
				parts.Add ("color " + image.color);
			if (parts.Count > 0)
				Console.WriteLine ($"  {g.name}: {string.Join (", ", parts)}");
		}
	}
}

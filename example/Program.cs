/*
 * Reads commands from standard input, splits each into words, and either advances the Engine by
 * frames (wait, key, send, enter, stay, hit), changes an object at once (place), or prints an
 * object's or the game's state (show, state). Commands that deliver a message run it inside a
 * single Engine.Step through its during callback, so the message lands after that frame's Start
 * calls and before its Updates. Scenes.Register must name the scene builders before
 * Engine.Load("menu") can build the first scene.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays the engine's part: registers the scenes, loads "menu" and steps the game at 60 frames a
/// second of game time, on commands read one a line from standard input (see README.md).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// With args "--levelselection tiles", option is 0 and 0 + 1 < 2, so "tiles" is used; a
		// trailing flag with no value, or no flag at all, falls back to "pages".
		int option = Array.IndexOf(args, "--levelselection");
		Scenes.Register(option >= 0 && option + 1 < args.Length ? args[option + 1] : "pages");
		Engine.Load("menu");
		string line;
		// The loop ends when a command has called Application.Quit, which sets Engine.quit, or
		// when input runs out and ReadLine gives null.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		// A double-quoted run becomes one word without its quotes, and anything else splits on
		// whitespace: the line send "Big Door" Open 3 gives the four words send, Big Door, Open
		// and 3.
		string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0) return;
		// The lookup runs for any command with a second word, including wait and key, whose
		// argument then simply matches no object; Engine.Find also returns inactive objects.
		GameObject target = words.Length > 1 ? Engine.Find(words[1]) : null;
		switch (words[0])
		{
			// wait 1.5 runs Math.Round(1.5 / (1/60)) = 90 frame steps.
			case "wait":
				Engine.Run(float.Parse(words[1]));
				return;
			case "key":
				Engine.Step(Enum.Parse<KeyCode>(words[1]));
				return;
			case "state":
				Console.WriteLine(State());
				return;
		}
		// Every command below needs an object; a lone unknown word reports the command, and a word
		// with a missing object reports the name.
		if (target == null)
		{
			Console.WriteLine(words.Length > 1 ? "no object named " + words[1] : "unknown command " + words[0]);
			return;
		}
		switch (words[0])
		{
			case "send":
				// A fourth word is parsed as an int and passed boxed; without one, null is passed.
				Engine.Step(during: () => target.SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null));
				return;
			case "enter":
			case "stay":
			case "hit":
				Engine.Step(during: () => Touch(target, words[0], words[2]));
				return;
			// The object moves and turns at once, without running a frame; only the yaw is set,
			// from the optional sixth word, so any x or z tilt is cleared.
			case "place":
				target.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
				target.transform.rotation = Quaternion.Euler(0, words.Length > 5 ? float.Parse(words[5]) : 0, 0);
				return;
			case "show":
				Console.WriteLine(Show(target));
				return;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
	}

	/// <summary>
	/// What physics would report: a trigger entered or stayed in, or a collision, with an object of
	/// that tag.
	/// </summary>
	public static void Touch(GameObject target, string how, string tag)
	{
		// A throwaway object carries the tag the receiver checks: trigger messages get its
		// Collider, a collision gets a Collision pointing at it, and it is destroyed once the
		// message returns.
		GameObject other = new GameObject("(other)");
		other.tag = tag;
		Collider collider = other.AddComponent<Collider>();
		if (how == "hit")
			target.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		else
			target.SendMessage(how == "enter" ? "OnTriggerEnter" : "OnTriggerStay", collider);
		UnityEngine.Object.DestroyObject(other);
	}

	/// <summary>
	/// Starts from the transform and adds one field for each of the six listed components the
	/// object has; a missing component adds nothing.
	/// </summary>
	static string Show(GameObject g)
	{
		Transform t = g.transform;
		string line = g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", angles " + t.eulerAngles + ", scale " + t.localScale;
		if (g.GetComponent<tk2dSprite>() is tk2dSprite sprite) line += ", colour " + sprite.color;
		if (g.GetComponent<tk2dClippedSprite>() is tk2dClippedSprite clipped) line += ", clip width " + clipped.ClipRect.width.ToString("0.##");
		if (g.GetComponent<tk2dTextMesh>() is tk2dTextMesh text) line += ", text " + text.text;
		if (g.GetComponent<Rigidbody>() is Rigidbody body) line += ", kinematic " + body.isKinematic;
		if (g.GetComponent<MeshRenderer>() is MeshRenderer renderer) line += ", renderer " + renderer.enabled;
		if (g.GetComponent<tk2dButton>() is tk2dButton button) line += ", button " + button.enabled;
		return line;
	}

	static string State()
	{
		GameManager game = GameManager.Instance;
		return "scene " + Engine.scene + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause
			+ ", game_over " + game.game_over + ", level_completed " + game.level_completed + ", pause " + game.pause + ", fly " + game.fly
			+ ", rings_collected " + game.rings_collected + ", Level " + PlayerPrefs.GetInt("Level") + ", levelConditions " + PlayerPrefs.GetInt("levelConditions");
	}
}

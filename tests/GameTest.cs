using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the game, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts where the game starts, on the example's "menu" after one frame, with nothing
/// saved, and reads what the stand-ins print.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Engine.quit = false;
		Engine.Load("menu");
		Engine.Step();
	}

	protected static GameObject Find(string name) => Engine.Find(name);

	protected static void Send(string name, string method, object value = null) =>
		Engine.Step(during: () => Find(name).SendMessage(method, value));

	protected static void Touch(GameObject target, string how, string tag) =>
		Engine.Step(during: () => Program.Touch(target, how, tag));

	protected static float Y(string name) => Find(name).transform.position.y;

	protected static Rect Clip(string name) => Find(name).GetComponent<tk2dClippedSprite>().ClipRect;

	/// <summary>
	/// Loads "playscreen" on the level with `unlocked` as the highest unlocked level, and starts it.
	/// </summary>
	protected static void Play(int level, int unlocked = 12)
	{
		PlayerPrefs.SetInt("Level", unlocked);
		PlayerPrefs.SetInt("levelConditions", level);
		Engine.Load("playscreen");
		Engine.Step();
	}

	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}
}

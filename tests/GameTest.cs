using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install, with time running, sound on and no input held, and plays
/// the example host's scenes.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		Engine.quit = false;
		Engine.BuildScene = Scenes.Build;
	}

	/// <summary>Loads the scene and plays its first frame.</summary>
	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Step();
	}

	/// <summary>What the game printed while the action ran.</summary>
	protected static string Output(Action action)
	{
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static void WaitUntil(Func<bool> condition, float seconds)
	{
		for (float t = 0; !condition() && t < seconds; t += Engine.frameTime)
			Engine.Step();
		Assert.True(condition());
	}

	/// <summary>The first object of the scene made with this name.</summary>
	protected static GameObject Get(string name) => Engine.objects.First(o => o.name == name);
	protected static bool Active(string name) => Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
	protected static string Text(string name) => Get(name).GetComponent<Text>().text;
	protected static string Level => Application.loadedLevelName;
}

// The example host, a stand-in for the part the Unity engine plays: it starts the game at the splash,
// steps frames and takes typed commands, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Host
{
	/// <summary>
	/// Keys printed by show; a key that was never set prints as 0, since the PlayerPrefs shown give
	/// 0 for a missing key.
	/// </summary>
	static readonly string[] prefs = { "Sound", "CarControl", "UnlockedLevel", "Level", "LevelCondition", "Condition",
		"StarCondition", "RateUs", "LevelCB", "CBGameOver", "ACGameOver", "AdColony" };

	public static void Main()
	{
		// Load calls BuildScene, so BuildScene has to be assigned before Load runs.
		Engine.BuildScene = Scenes.Build;
		Engine.Load("Loading");
		// This wait covers the splash invoke, which is due at game time 3. Math.Round(3.1 / 0.02)
		// gives 155 frames, a few past the 150th, so rounding in the summed Time.time cannot leave
		// it one frame short.
		Wait(Scenes.loadingBarSeconds + 0.1f);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// A bad command prints its message and the loop goes on to the next line. Bad
				// commands include a missing argument, a number that does not parse and an unknown
				// key name.
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Run(string line)
	{
		// A blank line gives no words, so FirstOrDefault is null and nothing happens.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "click":
				// The remaining words are joined again so that a name may hold spaces; runs of
				// spaces become one.
				Click(string.Join(" ", words.Skip(1)));
				break;
			case "wait":
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "key":
				// A key stays down for only one frame, so the frame is played here; Step clears
				// the keys at its end.
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
				break;
			case "axis":
				// The axis keeps this value until it is set again. No frame is played here, so the
				// value acts on the next wait or click.
				CrossPlatformInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: click NAME, wait SECONDS, key Escape, axis Vertical|Horizontal VALUE, show");
				break;
		}
	}

	/// <summary>Clicks the button on the active object of that name, then plays one frame.</summary>
	public static void Click(string name)
	{
		// Objects that share a name are told apart by being active. In GameOver, only the shown
		// panel's MainMenu button is found.
		var button = Engine.objects.Where(o => o.name == name && o.activeInHierarchy)
			.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
		if (button == null)
		{
			Console.WriteLine("no active button " + name);
			return;
		}
		button.Click();
		Engine.Step();
	}

	/// <summary>Plays frames for that much game time, or until the game quits.</summary>
	public static void Wait(float seconds)
	{
		// The frame count is rounded half to even. For example, wait 1 plays 50 frames, and wait
		// 0.01 gives Round(0.5) = 0 frames.
		for (int i = 0; i < Math.Round(seconds / Engine.frameTime) && !Engine.quit; i++)
			Engine.Step();
	}

	public static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var root in Engine.objects.Where(o => o.transform.parent == null).ToList())
			Show(root.transform, "  ");
		Console.WriteLine("prefs " + string.Join(", ", prefs.Select(p => p + "=" + PlayerPrefs.GetInt(p))));
	}

	static void Show(Transform t, string indent)
	{
		var o = t.gameObject;
		if (!o.activeSelf)
			return;
		var line = indent + o.name;
		var text = o.GetComponent<Text>();
		if (text != null) line += " \"" + text.text + "\"";
		var image = o.GetComponent<Image>();
		var sprite = image?.overrideSprite ?? image?.sprite;
		if (sprite != null) line += " [" + sprite.name + (image.width > 0 ? " " + image.width + "x" + image.height : "") + "]";
		var button = o.GetComponent<Button>();
		if (button != null) line += button.interactable ? " (button)" : " (button, locked)";
		var forward = t.rotation * Vector3.forward;
		// Place and heading are printed only for an object away from the origin or turned from +z.
		// The heading is atan2(x, z) in degrees, moved into 0 to 359, so forward (-1, 0, 0) gives
		// -90 + 360 = 270°.
		if (t.position.magnitude > 0 || forward.z < 0.9999f)
			line += " at " + t.position + " facing " + ((MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI + 360) % 360).ToString("0") + "°";
		Console.WriteLine(line);
		foreach (Transform child in t)
			Show(child, indent + "  ");
	}
}

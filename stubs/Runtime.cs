// Stand-in for Unity's runtime classes, not Unity itself: time, levels, prefs, input, sound, animation,
// triggers and UI, with only the members that the game's scripts and the host call. Sound and URLs
// are printed; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept in one small file beside the program, so they last between runs.</summary>
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return Prefs.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class SerializeField : Attribute
	{
	}

	/// <summary>A blank named placeholder for a picture, with the size it has.</summary>
	public class Sprite
	{
		public readonly string name;
		public readonly float width, height;

		public Sprite(string name, float width = 100, float height = 100)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>A blank named placeholder for a sound.</summary>
	public class AudioClip
	{
		public readonly string name;

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Component
	{
		/// <summary>Shows the clip that plays; none plays while the listener is paused.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause)
				Console.WriteLine("sound: " + clip?.name);
		}
	}

	/// <summary>Its parameters and state; what drives them (the controller) is the host's part.</summary>
	public class Animator : Component
	{
		readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
		string state = "";

		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var value) ? value : 0;
		public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);
		public bool GetBool(string name) => GetFloat(name) != 0;
		public void SetTrigger(string name) => SetBool(name, true);
		public void ResetTrigger(string name) => SetBool(name, false);
		public void Play(string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		readonly string name;

		public AnimatorStateInfo(string name)
		{
			this.name = name;
		}

		public bool IsName(string name) => this.name == name;
	}

	public class ParticleAnimator : Component
	{
		public float sizeGrow;
	}

	/// <summary>A sphere of this radius: two active ones that overlap touch.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (var call in listeners.ToList())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite, overrideSprite;
		public float width, height;

		public void SetNativeSize()
		{
			var shown = overrideSprite ?? sprite;
			width = shown.width;
			height = shown.height;
		}
	}

	public class Button : Component
	{
		public bool interactable = true;
		public readonly UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();

		/// <summary>A click by the player: nothing happens on a button that is not interactable.</summary>
		public void Click()
		{
			if (interactable && gameObject.activeInHierarchy)
				onClick.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
		public static void SetAxis(string name, float value) => axes[name] = value;
	}
}

// The scenes of the game, built by the example host as Unity would load them from the scene files:
// objects, components, names, tags, fields and child order as the scripts read them, and buttons wired
// to the script methods. Sprites and clips are blank named placeholders.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The host also reads this value, and waits this long plus a little after loading the splash.
	/// </summary>
	public const float loadingBarSeconds = 3f;
	static readonly AudioClip click = new AudioClip("click");
	static readonly Sprite sound = new Sprite("sound"), mute = new Sprite("mute");

	/// <summary>
	/// Engine.Load calls this after clearing the objects, so an unknown name leaves an empty scene.
	/// </summary>
	public static void Build(string name)
	{
		switch (name)
		{
			case "Loading": Loading(); break;
			case "MainMenu": MainMenu(); break;
			case "LevelSelection": LevelSelection(); break;
			case "Level1": Level1(); break;
			case "GameOver": GameOver(); break;
			default: Console.WriteLine("no scene " + name); break;
		}
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.SetParent(parent);
		// This runs after SetParent, which keeps the world position. Under a parent away from the
		// origin, that would leave a new object offset, so zeroing the local position puts it at
		// the parent's origin.
		o.transform.localPosition = Vector3.zero;
		o.SetActive(active);
		return o;
	}

	static void Blanks(Transform parent, int count)
	{
		// Each blank is an active child with no components, and it moves later siblings up one
		// index. In Level1, the five blanks put Skip at canvas child 14.
		for (int i = 0; i < count; i++)
			Make("Decor", parent);
	}

	static Button Button(string name, Transform parent, UnityAction onClick, Sprite sprite = null)
	{
		var o = Make(name, parent);
		// Every button gets an Image, with a null sprite when none is given. A null onClick leaves
		// the button for its script to wire, as with the level buttons.
		o.AddComponent<Image>().sprite = sprite;
		var button = o.AddComponent<Button>();
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	static Text Text(string name, Transform parent, string text = "")
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Collider(string name, Vector3 position, float radius, Transform parent = null, bool active = true)
	{
		var o = Make(name, parent, active);
		o.transform.position = position;
		o.AddComponent<Collider>().radius = radius;
		return o;
	}

	/// <summary>The splash: the loading bar ends after a few seconds and calls LoadingBarMoment.</summary>
	static void Loading()
	{
		// AddComponent on an active object runs Awake at once. The invoke is due loadingBarSeconds
		// after the current game time.
		Make("Loading").AddComponent<Loading>().Invoke("LoadingBarMoment", loadingBarSeconds);
	}

	static void MainMenu()
	{
		var root = Make("MainMenu");
		root.AddComponent<AudioSource>();
		var menu = root.AddComponent<MainMenu>();
		// These fields are filled after Awake has run but before Start, which waits for the first
		// frame.
		menu.sound = sound;
		menu.mute = mute;
		menu.clickButton = click;
		var buttons = Make("Menu", root.transform).transform;
		Button("Play", buttons, menu.Play);
		Button("MoreGames", buttons, menu.MoreGames);
		menu.sou = Button("Sound", buttons, menu.Sound, sound).gameObject;
		Button("Setting", buttons, menu.Setting);
		// Loading, Settings and Quit start hidden.
		menu.loading = Make("Loading", root.transform, false);
		var settings = Make("Settings", root.transform, false).transform;
		// Each marker is a child of its button, and only Steering on starts shown.
		menu.steering = Make("Steering on", Button("Steering", settings, menu.Steering).transform);
		menu.tilt = Make("Tilt on", Button("Tilt", settings, menu.Telt).transform, false);
		menu.button = Make("Buttons on", Button("Buttons", settings, menu.ButtonContol).transform, false);
		Button("SettingClose", settings, menu.SettingClose);
		menu.quit = Make("Quit", root.transform, false);
		Button("Yes", menu.quit.transform, menu.Yes);
		Button("No", menu.quit.transform, menu.No);
	}

	/// <summary>LevelSec wires the level buttons itself and enables the unlocked ones.</summary>
	static void LevelSelection()
	{
		var root = Make("LevelSelection");
		root.AddComponent<AudioSource>();
		var levelSec = root.AddComponent<LevelSec>();
		levelSec.clickButton = click;
		levelSec.levels = Make("Levels", root.transform).transform;
		// Ten locked buttons, Level1 to Level10. Build makes only the Level1 scene, so loading any
		// other level prints "no scene".
		for (int i = 1; i <= 10; i++)
			Button("Level" + i, levelSec.levels, null).interactable = false;
		levelSec.loading = Make("Loading", root.transform, false);
		Button("Back", root.transform, levelSec.BackButton);
	}

	static void Level1()
	{
		// The shark, the prey and the sign share the height 4.340123.
		var shark = Collider("Shark", new Vector3(0, 4.340123f, 0), 0.5f);
		shark.AddComponent<Animator>();
		shark.AddComponent<SharkAnimation>();
		var controller = shark.AddComponent<SharkContoller>();
		controller.particle = Make("Bubbles", shark.transform, false);
		controller.parAnim = controller.particle.AddComponent<ParticleAnimator>();
		// These sizes differ from the default of 100, so a call to SetNativeSize shows up in the
		// show output.
		controller.underWaterImage = new Sprite("under water", 96, 96);
		controller.attackImage = new Sprite("attack", 128, 128);

		var canvas = Make("Canvas");
		canvas.tag = "Canvas";
		canvas.AddComponent<AudioSource>();
		var game = canvas.AddComponent<GameManager>();
		game.clickButton = click;
		game.soundImage = sound;
		game.muteImage = mute;
		var c = canvas.transform;
		Make("Joystick", c);
		var mission = Make("Mission", c).transform;
		Text("Current", mission);
		Text("Of", mission, "/");
		Text("Total", mission);
		var time = Text("Time", Make("Timer", c).transform);
		// time_time goes on the same object as the Text, so its GetComponent<Text> finds the Text.
		time.gameObject.AddComponent<time_time>();
		Button("Pause", c, game.Pause);
		var skipDialog = Make("SkipDialog", c, false).transform;
		Button("Yes", skipDialog, game.SkipLevelYes);
		Button("No", skipDialog, game.SkipLevelNo);
		game.loading = Make("Loading", c, false);
		Button("Attack", c, controller.Attack);
		controller.underWaterButton = Button("UnderWater", c, controller.UnderWaterButton, controller.attackImage).transform;
		Button("CameraChange", c, game.CameraChange);
		Blanks(c, 5);
		Button("SkipLevel", Make("Skip", c).transform, game.SkipLevel);
		var pausePanel = Make("PausePanel", c, false).transform;
		Button("Resume", pausePanel, game.Resume);
		Button("MainMenu", pausePanel, game.MainMenu);
		Button("Restart", pausePanel, game.Restart);
		game.sou = Button("Sound", pausePanel, game.Sound, sound).transform;

		game.prey = Make("Prey").transform;
		for (int i = 0; i < 30; i++)
		{
			// Angles step by 12 degrees, from 0 to 348. Because i % 3 * 6 binds before the +,
			// distances cycle through 8, 14 and 20. Prey 1 sits at (0, 4.34, 8), and prey 2 sits
			// at 12 degrees and 14 out, about (2.91, 4.34, 13.69). All prey start inactive under
			// Prey.
			float angle = i * 12 * MathF.PI / 180, distance = 8 + i % 3 * 6;
			var prey = Collider("Prey " + (i + 1), new Vector3(distance * MathF.Sin(angle), 4.340123f, distance * MathF.Cos(angle)), 0.5f, game.prey, false);
			prey.tag = "Prey";
		}

		// Camera1 carries the MainCamera tag and starts active; Camera2 starts hidden, overhead.
		game.camera1 = Make("Camera1");
		game.camera1.tag = "MainCamera";
		game.camera1.transform.position = new Vector3(0, 10, -10);
		game.camera2 = Make("Camera2", null, false);
		game.camera2.transform.position = new Vector3(0, 30, 0);

		// Overlap means the centre distance is below the sum of the radii, so the shark starts
		// inside both boundaries. Load has cleared touching, so on the first frame the shark's
		// live scripts get OnTriggerEnter for each boundary. The shark leaves Exit Boundary once
		// it is 45.5 from (0, 4, 0), and Boundary at 50.5.
		Collider("Boundary", new Vector3(0, 4, 0), 50);
		Collider("Exit Boundary", new Vector3(0, 4, 0), 45);

		var wayPoints = Make("Fish WayPoints").transform;
		// The waypoints have radius 0.2 and are at least 2.8 apart, so none of them touch. The
		// fish starts 2 from the first waypoint, which is too far to touch it.
		foreach (var position in new[] { new Vector3(20, 3, 0), new Vector3(22, 3, 2), new Vector3(20, 3, 4) })
			Collider("WayPoint", position, 0.2f, wayPoints).tag = "Fishes WayPoints";
		var fish = Collider("Fish", new Vector3(18, 3, 0), 0.2f).AddComponent<Fishes>();
		fish.wayPoints = wayPoints;

		var sign = Make("Sign");
		sign.transform.position = new Vector3(5, 4.340123f, 5);
		sign.AddComponent<LookAtCamera>();
	}

	static void GameOver()
	{
		var root = Make("GameOver");
		root.AddComponent<AudioSource>();
		var gameOver = root.AddComponent<GameOver>();
		gameOver.clickButton = click;
		gameOver.gameLoseSound = new AudioClip("lose");
		var panels = Make("Panels", root.transform).transform;

		// Win children in order: Stars, MainMenu, Restart, Title, a blank, Next. The three stars
		// start hidden.
		var win = Make("Win", panels, false).transform;
		var stars = Make("Stars", win).transform;
		for (int i = 1; i <= 3; i++)
			Make("Star" + i, stars, false);
		Button("MainMenu", win, gameOver.MainMenu);
		Button("Restart", win, gameOver.Restart);
		Text("Title", win, "Level complete");
		Blanks(win, 1);
		Button("Next", win, gameOver.Next);

		var lose = Make("Lose", panels, false).transform;
		Text("Title", lose, "Level failed");
		Button("MainMenu", lose, gameOver.MainMenu);
		Button("Restart", lose, gameOver.Restart);

		// Skipped children in order: MainMenu, Restart, Next, four blanks, then Message at index
		// 7.
		var skipped = Make("Skipped", panels, false).transform;
		Button("MainMenu", skipped, gameOver.MainMenu);
		Button("Restart", skipped, gameOver.Restart);
		Button("Next", skipped, gameOver.Next);
		Blanks(skipped, 4);
		Text("Message", skipped);

		gameOver.rateUs = Make("RateUs", root.transform, false);
		Button("Facebook", gameOver.rateUs.transform, gameOver.Facebook);
		Button("GooglePlay", gameOver.rateUs.transform, gameOver.GooglePlay);
		gameOver.loading = Make("Loading", root.transform, false);
		gameOver.adCamera = Make("AdCamera", root.transform);
	}
}

/// <summary>
/// The shark's animator controller, which is engine data in Unity, played plainly by the host: Speed is
/// a swim speed while Swim is set and 0 otherwise; the Attack trigger puts the state "Attack Biteing"
/// for a moment, with Speed1 as its speed.
/// </summary>
public class SharkAnimation : MonoBehaviour
{
	public const float swimSpeed = 2f, biteSpeed = 4f, biteSeconds = 1f;
	Animator anim;
	/// <summary>
	/// This starts at 0, so the first frame without an attack already plays Swim or Idle.
	/// </summary>
	float biteLeft;

	void Start()
	{
		anim = GetComponent<Animator>();
		// Speed1 is set once, and nothing here changes it later.
		anim.SetFloat("Speed1", biteSpeed);
	}

	void Update()
	{
		// Speed is recomputed each frame, so clearing Swim drops it to 0 on the next Update.
		anim.SetFloat("Speed", anim.GetBool("Swim") ? swimSpeed : 0);
		if (anim.GetBool("Attack"))
		{
			// The Animator shown stores a trigger as 1, so the trigger stays set until it is reset
			// here. Resetting it makes one SetTrigger give one bite.
			anim.ResetTrigger("Attack");
			anim.Play("Attack Biteing");
			// The else branch counts down from here. At 0.02 s a frame, a bite lasts 50 frames.
			// After that, Swim or Idle is played every frame, because biteLeft keeps falling below
			// 0. At timeScale 0, the countdown stands still.
			biteLeft = biteSeconds;
		}
		else if ((biteLeft -= Time.deltaTime) <= 0)
			anim.Play(anim.GetBool("Swim") ? "Swim" : "Idle");
	}
}

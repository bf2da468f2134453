/*
 * Runs one level of the shark game scene. Start reads the "LevelCondition" preference to choose
 * which children of prey to reveal, the mission count and the time limit, and it fills the counter
 * texts. Update copies the static currentCounter to the UI and, once it reaches zero, stores a win
 * flag and star rating in PlayerPrefs and loads GameOver. The public button handlers pause,
 * resume, restart, skip or leave the level; each pairs Time.timeScale with the global
 * AudioListener state, which the "Sound" preference decides (1 means muted). Lookups rely on fixed
 * child indexes under this object and under the Canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Parent of the prey objects. Levels 1 to 7 pick indexes up to 29 on the first draw, so it
	/// needs at least 30 children.
	/// </summary>
	public Transform prey;
	public AudioClip clickButton;
	public Sprite soundImage;
	public Sprite muteImage;
	/// <summary>
	/// Its Image overrideSprite is switched between soundImage and muteImage to show the current
	/// mute state.
	/// </summary>
	public Transform sou;
	public GameObject camera1;
	public GameObject camera2;
	/// <summary>
	/// Static, so it can be reached without a GameManager reference and keeps its value across
	/// scene loads until Start resets it to missionCount.
	/// </summary>
	public static int currentCounter;

	private AudioSource aud;
	/// <summary>
	/// These serialized references are overwritten in Start by child lookups, so values set in the
	/// Inspector are replaced.
	/// </summary>
	[SerializeField]
	private Text current;
	[SerializeField]
	private Text total;
	[SerializeField]
	private Text min;
	[SerializeField]
	private time_time  time;

	private int missionCount;
	/// <summary>
	/// Holds the starting value of time.total_time so Update can compare the remaining value
	/// against it.
	/// </summary>
	private float timeLimit;

	/// <summary>
	/// Switched on just before a scene load so it is visible while the next scene loads.
	/// </summary>
	public GameObject loading;

	// Use this for initialization
	void Awake(){
		// Awake runs before Start, so the interstitial is requested as soon as the scene loads.
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Start () {
		GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
		print ("LevelCondittion " + PlayerPrefs.GetInt ("LevelCondition"));

		aud = GetComponent<AudioSource> ();
		// Needs an object tagged "Canvas" whose third child has a time_time on its first child;
		// otherwise this line throws and the rest of Start never runs.
		time = GameObject.FindWithTag ("Canvas").transform.GetChild (2).transform.GetChild (0).
			GetComponent <time_time> ();
		// The counter texts sit under children 1 and 2 of this object, so reordering the hierarchy
		// breaks these lookups.
		current = transform.GetChild (1).transform.GetChild (0).GetComponent<Text>();
		total = transform.GetChild (1).transform.GetChild (2).GetComponent<Text>();
		min = transform.GetChild (2).transform.GetChild (0).GetComponent<Text>();
		// Levels 1 to 7 reveal random prey by repeating one step: pick an index, activate that
		// child, then detach it. Detaching removes the child from prey, so later children shift
		// down one index and the next range is one smaller. For example, picking 4 out of 30
		// leaves 29 children, and the next draw is over 0 to 28.
		if (PlayerPrefs.GetInt ("LevelCondition") == 1) {
			// The integer Random.Range excludes its upper bound, so this draws an index from 0 to
			// 29.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			// The bound drops by one after each detach, so the index stays in range and no prey is
			// picked twice. Detached prey stay active at the scene root.
			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			// Level 1 reveals five prey and sets a mission count of three.
			missionCount = 3;

			time.total_time = 300f;
		}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 2) {
			// Level 2 reveals eight prey, from ranges 30 down to 23, with a mission count of five.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 25);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 24);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 23);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			missionCount = 5;

			time.total_time = 300f;
		}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 3) {
			// Level 3 reveals ten prey, from ranges 30 down to 21, with a mission count of eight.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.
			SetParent(null);

			temp = Random.Range (0, 25);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 24);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 23);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 22);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 21);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			missionCount = 8;

			time.total_time = 300f;
		}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 4) {
			// Level 4 reveals twelve prey, from ranges 30 down to 19, with a mission count of ten.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 25);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 24);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 23);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 22);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 21);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 20);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 19);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			missionCount = 10;

			time.total_time = 300f;
		}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 5) {
			// Level 5 reveals seventeen prey, from ranges 30 down to 14, with a mission count of
			// 15 and a longer limit of 350.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 25);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 24);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 23);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 22);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 21);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 20);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 19);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 18);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 17);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 16);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 15);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 14);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			missionCount = 15;

			time.total_time = 350f;
		}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 6) {
			// Level 6 reveals twenty-two prey, from ranges 30 down to 9, with a mission count of
			// 20.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 25);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 24);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 23);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 22);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 21);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 20);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 19);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 18);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 17);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 16);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 15);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 14);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 13);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 12);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 11);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 10);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 9);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			missionCount = 20;

			time.total_time = 350f;
		}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 7) {
			// Level 7 reveals twenty-four prey, from ranges 30 down to 7, with a mission count of
			// 22 and a limit of 400.
			int temp = Random.Range (0, 30);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 29);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 28);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 27);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 26);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 25);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 24);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);


			temp = Random.Range (0, 23);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 22);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 21);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 20);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 19);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 18);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 17);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 16);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 15);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 14);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 13);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 12);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 11);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 10);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 9);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 8);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			temp = Random.Range (0, 7);
			prey.GetChild (temp).gameObject.SetActive (true);
			prey.GetChild (temp).transform.SetParent(null);

			missionCount = 22;

			time.total_time = 400f;
			}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 8) {
			// GetComponentInChildren checks prey's own object first, so it returns prey's
			// Transform. Enumerating a Transform yields its direct children, so every direct child
			// is activated and none is detached.
			foreach (Transform child in prey.GetComponentInChildren<Transform>()) {
				child.gameObject.SetActive (true);

			}
			missionCount = 23;

			time.total_time = 400f;
			}
		else if (PlayerPrefs.GetInt ("LevelCondition") == 9) {
			foreach (Transform child in prey.GetComponentInChildren<Transform>()) {
				child.gameObject.SetActive (true);

			}
			missionCount = 24;

			time.total_time = 400f;
		}
		else 
		{
			// Also taken when LevelCondition is unset, because GetInt then returns 0, and for any
			// value above 9.
			foreach (Transform child in prey.GetComponentInChildren<Transform>()) {
				child.gameObject.SetActive (true);

			}
			missionCount = 25;

			time.total_time = 400f;
			// Only this branch hides the first child of child 14 of this object.
			transform.GetChild (14).transform.GetChild (0).gameObject.SetActive (false);
		}

		// Both texts start at the mission count; Update keeps current in step with currentCounter
		// after that.
		total.text = missionCount.ToString();
		current.text = missionCount.ToString();
		currentCounter = missionCount;
		// Read after the branches so it captures the limit each level just set.
		timeLimit = time.total_time;
	}
	// The shark's eating counts currentCounter down; at 0 the level is won, with stars by the share
	// of the time limit still left.
	void Update () {
		current.text = currentCounter.ToString();
		// Uses <= so a counter pushed below zero still ends the level.
		if (currentCounter <= 0) {
			PlayerPrefs.SetInt ("Condition", 1);
			// For example, with a limit of 300, a remaining 250 gives 3 stars (above 200), 150
			// gives 2 (above 100), and 80 gives 1. A value exactly on a threshold falls to the
			// lower rating.
			if (time.total_time > timeLimit * 2 / 3)
				PlayerPrefs.SetInt ("StarCondition", 3);
			else if (time.total_time > timeLimit / 3)
				PlayerPrefs.SetInt ("StarCondition", 2);
			else
				PlayerPrefs.SetInt ("StarCondition", 1);
			Application.LoadLevel ("GameOver");
		}
	}
	public void Pause(){
		// Child 15 of this object is the pause panel.
		transform.GetChild (15).gameObject.SetActive (true);
		UnityAdsHelper.ShowAd ();
		// Audio is muted during a pause whatever the "Sound" preference says. The preference only
		// decides which icon the button shows.
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			sou.GetComponent<Image> ().overrideSprite = muteImage;
		} else
			sou.GetComponent<Image> ().overrideSprite = soundImage;
		// A time scale of zero stops scaled time and physics, but Update still runs each frame.
		Time.timeScale = 0;
	}
	public void Resume(){
		// The time scale is restored first, then the audio state is rebuilt from the preference
		// that Pause left untouched.
		Time.timeScale = 1;

		transform.GetChild (15).gameObject.SetActive (false);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			// Any value other than 1 is written back as 0, so the preference ends up as either 0
			// or 1.
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		// Click runs after audio is restored, so the click is heard only when sound is on.
		Click ();
	}
	public void MainMenu(){
		// Time.timeScale is global and carries across scene loads, so it is reset here or the next
		// scene would start frozen.
		Time.timeScale = 1;
		Click ();
		loading.SetActive (true);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		Application.LoadLevel ("MainMenu");
	}
	public void Restart(){
		Time.timeScale = 1;
		Click ();
		loading.SetActive (true);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		// Loads "Level1" by name. LevelCondition is left as it is, so Start picks the same branch
		// with new random prey.
		Application.LoadLevel ("Level1");
	}

	/// <summary>
	/// Flips the preference, the listener state and the button icon together, so the three stay
	/// consistent.
	/// </summary>
	public void Sound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			sou.GetComponent<Image> ().overrideSprite = soundImage;
			PlayerPrefs.SetInt ("Sound", 0);
		} else {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
			sou.GetComponent<Image> ().overrideSprite = muteImage;
			PlayerPrefs.SetInt ("Sound", 1);
		}	}
		/// <summary>
		/// Relies on aud from Start. It is played through the listener, so it is silent while
		/// AudioListener.pause is set.
		/// </summary>
		void Click()
	{
		aud.PlayOneShot (clickButton);
	}

	//***Skip level***//

	public void SkipLevel(){
		// Child 4 of this object is the skip-confirmation panel. It mutes and freezes the game
		// like Pause does.
		transform.GetChild (4).gameObject.SetActive (true);
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		Time.timeScale = 0;
	}

	public void SkipLevelYes(){
		Click ();
		UnityAdsHelper.ShowAd ();
		loading.SetActive (true);
		// Invoke below counts scaled time, so the time scale must be 1 first or the delayed load
		// would never fire.
		Time.timeScale = 1;

		if (PlayerPrefs.GetInt ("Sound") == 1) {

			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		// Marks the result as skipped (3), unlike the value 1 that Update stores for a win.
		PlayerPrefs.SetInt ("Condition", 3);

		// The three-second delay before loading GameOver leaves time for the ad and the loading
		// screen to show.
		Invoke("LoadLevelAfterSkip",3f);

	}

	public void SkipLevelNo()
	{
		Time.timeScale = 1;
		// Hides the skip panel and restores audio from the preference, as Resume does.
		transform.GetChild (4).gameObject.SetActive (false);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		Click ();
	}
	private void LoadLevelAfterSkip(){
		Application.LoadLevel ("GameOver");
	}

	//***Skip level***//

	public void CameraChange()
	{
		// Swaps which camera is active. If camera1 is inactive, for any reason, camera1 is turned
		// on and camera2 off.
		if (camera1.activeInHierarchy) {
			camera1.SetActive (false);
			camera2.SetActive (true);
		} else {
			camera2.SetActive (false);
			camera1.SetActive (true);
		}
	}
}

/*
 * Runs the main menu: it applies the saved "Sound" setting to the global AudioListener and handles
 * play, settings, control choice and quit confirmation. "Sound" 0 means on and 1 means muted, and
 * Start and Sound keep the icon, pause state and volume in step. Play shows loading, waits two
 * seconds, shows the interstitial requested in Awake and loads LevelSelection.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public GameObject sou;
	public GameObject mut;

	public GameObject loading;

	public GameObject steering;
	public GameObject tilt;
	public GameObject button;
	public GameObject quit;
	public Sprite sound;
	public Sprite mute;
	public AudioClip clickButton;
	AudioSource aud;
	
	void  Awake ()
	{
		AdmobAd.Instance().LoadInterstitialAd (true);
	}

	void Start () 
	{
		aud = GetComponent<AudioSource>();
		// A missing key reads as 0, so sound starts on.
		if (PlayerPrefs.GetInt("Sound")==0)
		{
			sou.GetComponent<Image>().overrideSprite = sound;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		else
		{
			sou.GetComponent<Image>().overrideSprite = mute;
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		}
		GoogleAnalytics.instance.LogScreen("MainMenu");
	}
	void Update()
	{
		// On Android the back button reports as Escape. Yes quits, and No hides the panel again.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			quit.SetActive(true);
		}
	}
	public void Play()
	{
		Click();
		loading.SetActive(true);
		StartCoroutine(wait());
		
	}

	IEnumerator wait()
	{				
		yield return new WaitForSeconds(2);
		AdmobAd.Instance().ShowInterstitialAd();	
		Application.LoadLevel("LevelSelection");
		AdsHandler.Instance.LoadAd();
		StopCoroutine(wait());
	}
	
	public void MoreGames()
	{
		 Click();
		  Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");

	}
	/// <summary>
	/// Click plays only in the branch that turns sound back on, after the listener is unpaused.
	/// </summary>
	public void Sound()
	{
		if (PlayerPrefs.GetInt("Sound")==0)
		{
			PlayerPrefs.SetInt("Sound",1);
			sou.GetComponent<Image>().overrideSprite = mute;
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		}
		else
		{
			PlayerPrefs.SetInt("Sound",0);
			sou.GetComponent<Image>().overrideSprite = sound;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Click();
		}
	
	}
	public void Setting()
	{
		// Relies on the settings panel being child 2 of this object.
		transform.GetChild(2).gameObject.SetActive(true);
	}
	public void SettingClose()
	{
		transform.GetChild(2).gameObject.SetActive(false);
	}

	/// <summary>
	/// CarControl is stored as 0 for steering, 1 for tilt and 2 for buttons, and exactly one marker
	/// object is shown to match.
	/// </summary>
	public void Steering()
	{
		PlayerPrefs.SetInt("CarControl",0);
		steering.SetActive(true);
		tilt.SetActive(false);
		button.SetActive(false);
	}

	public void Telt()
	{
		PlayerPrefs.SetInt("CarControl",1);
		steering.SetActive(false);
		tilt.SetActive(true);
		button.SetActive(false);
	}
	public void ButtonContol()
	{
		PlayerPrefs.SetInt("CarControl",2);
		steering.SetActive(false);
		tilt.SetActive(false);
		button.SetActive(true);
	}
	public void Yes()
	{
		Click();
		Application.Quit();
	}
	public void No()
	{
		Click();
		quit.SetActive(false);
	}
	private void Click()
	{
		aud.PlayOneShot (clickButton);
	}
}

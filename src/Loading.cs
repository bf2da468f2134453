/*
 * Runs the splash screen: it preloads an interstitial, resets the per-launch ad counters and the
 * AdColony flag to 0, and keeps the screen awake. LoadingBarMoment then opens the main menu.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd (true);
	}

	void Start ()
	{
		GoogleAnalytics.instance.LogScreen("Splash");
		PlayerPrefs.SetInt("LevelCB",0);
		PlayerPrefs.SetInt("CBGameOver",0);
		PlayerPrefs.SetInt("ACGameOver",0);
		PlayerPrefs.SetInt("AdColony",0);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	public void LoadingBarMoment()//this view load after the loading.
	{				
		Application.LoadLevel("MainMenu");	
		print("Main Menu");
	}
}

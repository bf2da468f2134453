/*
 * Shows the end-of-level screen picked by the saved "Condition" value and sends the player's
 * button choice to the next scene. Start reads PlayerPrefs set before this scene loads. Condition
 * 1 opens the first panel under child 0 and lights a star object from "StarCondition". Condition 2
 * opens the second panel and plays the lose sound, and Condition 3 opens the third panel with a
 * skipped-level message. MainMenu, Restart and Next show the loading object, play a click and load
 * a scene, and Next first moves "LevelCondition" and possibly "UnlockedLevel" forward. Click uses
 * aud, which Start assigns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
	public GameObject loading;
	public GameObject rateUs;
	public GameObject adCamera;
	public AudioClip gameLoseSound;
	private AudioSource aud;
	public AudioClip clickButton;
	
	void  Awake ()
	{
		AdmobAd.Instance().LoadInterstitialAd (true);
	}

	void  Start ()
	{
		GoogleAnalytics.instance.LogScreen("GameOver");
		aud = GetComponent<AudioSource>();
		// Child 5 of the first panel is hidden at level 10, the same cap Next uses for
		// UnlockedLevel.
		if (PlayerPrefs.GetInt("LevelCondition")==10)
			transform.GetChild(0).transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(false);
		else
			transform.GetChild(0).transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(true);

		Debug.Log(PlayerPrefs.GetInt("LevelCondition")+ " This is the LevelCondition in gameover");

		Debug.Log(PlayerPrefs.GetInt("UnlockedLevel")+ " This is the UnlockedLevel in gameover");

		if (PlayerPrefs.GetInt("Condition") == 1)
		{
			if (PlayerPrefs.GetInt("RateUs")==0)
			{
				rateUs.SetActive(true);
			}
			transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			// StarCondition 1, 2 and 3 light child 0, 1 and 2 of the star holder respectively.
			if (PlayerPrefs.GetInt("StarCondition") == 1)
			{
				transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt("StarCondition") == 2)
			{
				transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("StarCondition")==3)
			{
				transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
			}
			// Counts these screens from 0 to 3 and wraps to 0 on the third. Loading also resets it
			// to 0 at each launch.
			PlayerPrefs.SetInt("CBGameOver",PlayerPrefs.GetInt("CBGameOver")+1);
			if (PlayerPrefs.GetInt("CBGameOver") == 3)
			{
				PlayerPrefs.SetInt("CBGameOver",0);			
			}
		}
		if (PlayerPrefs.GetInt("Condition") == 2)
		{
			transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
			aud.PlayOneShot (gameLoseSound);
			// Same wrap-at-3 counter as CBGameOver, kept separately for this panel.
			PlayerPrefs.SetInt("ACGameOver",PlayerPrefs.GetInt("ACGameOver")+1);
			if (PlayerPrefs.GetInt("ACGameOver") == 3)
			{
				PlayerPrefs.SetInt("ACGameOver",0);
				
			}
		}
		if (PlayerPrefs.GetInt("Condition") == 3)
		{
			transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

			// Child 7 of the third panel must hold a Text. For example, LevelCondition 4 gives
			// "You skipped level 4".
			transform.GetChild(0).transform.GetChild(2).GetChild(7).GetComponent<Text>().text = "You skipped level " + PlayerPrefs.GetInt("LevelCondition").ToString();
		}
	}
	
	public void MainMenu()
	{
		loading.SetActive(true);
		Click();
		// Loads at once, unlike Restart, which waits two seconds.
		Application.LoadLevel("MainMenu");
	}
	public void Restart()
	{
		loading.SetActive(true);
		Click();
		StartCoroutine(wait());
	}

	/// <summary>
	/// Waits two seconds behind the loading screen and shows the interstitial requested in Awake.
	/// It then reloads the Level1 scene with LevelCondition unchanged, so the same level number
	/// plays again.
	/// </summary>
	IEnumerator wait()
	{				
		yield return new WaitForSeconds(2);
		AdmobAd.Instance().ShowInterstitialAd();	
		Application.LoadLevel("Level1");
		AdsHandler.Instance.LoadAd();
		StopCoroutine(wait());
	}
	
	public void Next()
	{
		// Loading resets "AdColony" to 0 at startup, so this ad is shown at most once per launch.
		if (PlayerPrefs.GetInt("AdColony") == 0)
		{
			UnityAdsHelper.ShowAd();	
			PlayerPrefs.SetInt("AdColony",1);
		}
		loading.SetActive(true);
		// Example: LevelCondition 3 with UnlockedLevel 3 sets both to 4. LevelCondition 2 with
		// UnlockedLevel 5 sets only LevelCondition to 3. At 10 with 10, nothing changes and level
		// 10 loads again.
		if( PlayerPrefs.GetInt("LevelCondition")==PlayerPrefs.GetInt("UnlockedLevel"))
		{
			if(PlayerPrefs.GetInt("UnlockedLevel")<10)
			{
				PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel")+1);
				PlayerPrefs.SetInt("LevelCondition", PlayerPrefs.GetInt("LevelCondition")+1);
			}
		}
		else if( PlayerPrefs.GetInt("LevelCondition") < PlayerPrefs.GetInt("UnlockedLevel") ) 
		{
			PlayerPrefs.SetInt("LevelCondition", PlayerPrefs.GetInt("LevelCondition")+1 );
		}
		Debug.Log(PlayerPrefs.GetInt("LevelCondition")+ " This is the Next in gameover");
		Click();
		Application.LoadLevel("Level1");
	}
	/// <summary>
	/// Setting RateUs to 1 stops Start from showing the prompt on later screens.
	/// </summary>
	public void Facebook()
	{
		rateUs.SetActive(false);
		PlayerPrefs.SetInt("RateUs",1);
	}
	public void GooglePlay()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.mg.civilwarsharkattack3d");
		PlayerPrefs.SetInt("RateUs",1);
	}
	private void Click()
	{
		aud.PlayOneShot (clickButton);
	}
}

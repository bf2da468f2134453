/*
 * Runs the level-selection screen. Start makes sure UnlockedLevel is at least 1 and enables that
 * many buttons under levels. It then wires every child button by reflection to the public method
 * named Level plus its one-based index. Each LevelN saves its number to "Level" and selectedLevel.
 * If the number is within unlockLevelNum, it shows the loading object and starts LoadLevel. After
 * two seconds, LoadLevel writes LevelCondition and loads the Level1 scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelSec : MonoBehaviour {
	
	public Transform levels;
	public GameObject loading;
	public AudioClip clickButton;
	/// <summary>
	/// Holds the runtime type, which the reflection lookup in Start searches for the LevelN
	/// methods.
	/// </summary>
	System.Type classType;
	private AudioSource aud;
	/// <summary>
	/// Read once in Start, so later changes to UnlockedLevel have no effect on this screen until it
	/// reloads.
	/// </summary>
	int unlockLevelNum;
	int selectedLevel;
	void Start()
	{
		print(PlayerPrefs.GetInt("LevelCondition") + " UnlockLevel");
		print(PlayerPrefs.GetInt("UnlockedLevel") + " Coundion");
		classType = GetType();
		aud = GetComponent<AudioSource>();
		// A missing key reads as 0, so on a first run level 1 is unlocked and saved.
		if(PlayerPrefs.GetInt("UnlockedLevel")==0)
		{
			PlayerPrefs.SetInt("UnlockedLevel",1);
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		else
		{
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		// Example: UnlockedLevel 3 enables children 0, 1 and 2. levels needs at least
		// UnlockedLevel children, or GetChild throws.
		for (int i= 0; i<PlayerPrefs.GetInt("UnlockedLevel");i++)
		{
			levels.GetChild(i).GetComponent<Button>().interactable=true;
		}
		for(int i=0;i<levels.childCount;i++)
		{
			// Finds Level1, Level2 and so on by name, so every child needs a public method with
			// the matching number. Without one, levelMethod is null and clicking that button throws.
			// levelMethod is declared inside the loop, so each listener keeps its own method.
			var levelMethod = classType.GetMethod("Level"+(i+1));
			levels.GetChild(i).GetComponent<Button>().onClick.AddListener(() =>
			{
				// null is passed because the LevelN methods take no parameters.
				levelMethod.Invoke(this, null);
			});
		}
		GoogleAnalytics.instance.LogScreen("LevelSelection");
	}

	/// <summary>
	/// "Level" is written even for a locked level. The unlockLevelNum check repeats the gate that
	/// the interactable flag sets in Start. Level2 to Level10 follow the same pattern.
	/// </summary>
	public void Level1()
	{
		Click();
		print("Leeb");
		selectedLevel = 1;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
			
		}
		
	}
	public void Level2()
	{
		Click();
		selectedLevel = 2;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level3()
	{
		Click();
		selectedLevel = 3;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level4()
	{
		Click();
		selectedLevel = 4;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level5()
	{
		Click();
		selectedLevel = 5;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level6()
	{
		Click();
		selectedLevel = 6;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level7()
	{
		Click();
		selectedLevel = 7;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level8()
	{
		Click();
		selectedLevel = 8;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	public void Level9()
	{
		Click();
		selectedLevel = 9;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	/// <summary>
	/// Highest handler, matching the cap of 10 that GameOver.Next puts on UnlockedLevel.
	/// </summary>
	public void Level10()
	{
		Click();
		selectedLevel = 10;
		PlayerPrefs.SetInt("Level", selectedLevel);
		if(unlockLevelNum>=selectedLevel)
		{
			loading.gameObject.SetActive(true);
			StartCoroutine(LoadLevel());
		}
		
	}
	
	public void BackButton()
	{
		Click();
		loading.gameObject.SetActive(true);
		StartCoroutine(LoadMain());
	}

	/// <summary>
	/// The loading object stays visible for the two-second wait before the main menu loads.
	/// </summary>
	IEnumerator LoadMain()
	{
		yield return new WaitForSeconds(2); 			
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// selectedLevel is read after the wait, so if several unlocked levels are tapped during that
	/// time, each coroutine writes the last tapped number.
	/// </summary>
	IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds(2); 
		// GameOver.Next compares and advances this value. The Level1 scene is loaded for every
		// choice.
		PlayerPrefs.SetInt("LevelCondition", selectedLevel );
		Application.LoadLevel("Level1");
	}
	private void Click()
	{
		aud.PlayOneShot (clickButton);
	}
}

/*
 * Level1 tests: each sets LevelCondition, loads the scene and checks prefs, the scene name and
 * active objects. Condition records the outcome, 1 for a win, 2 for a loss and 3 for a skip, and
 * it is checked together with the switch to GameOver.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The scene reads LevelCondition when it loads, so the pref must be written first.
	/// </summary>
	static void LoadLevel(int level)
	{
		PlayerPrefs.SetInt("LevelCondition", level);
		Load("Level1");
	}

	static time_time Timer => Get("Time").GetComponent<time_time>();

	/// <summary>
	/// Moves the shark onto the first active prey and lets 0.1 seconds pass for the catch to
	/// register; First throws if no prey is still active.
	/// </summary>
	static void EatPrey()
	{
		Get("Shark").transform.position = Engine.objects.First(o => o.tag == "Prey" && o.activeInHierarchy).transform.position;
		Host.Wait(0.1f);
	}

	/// <summary>
	/// Level 1 has 5 prey, mission 3, about 300 seconds and the skip button shown; level 10 has 30
	/// prey, mission 25, about 400 seconds and no skip button. The range allows for the first
	/// frame's time.
	/// </summary>
	[Theory]
	[InlineData(1, 5, "3", 300, true)]
	[InlineData(10, 30, "25", 400, false)]
	public void LevelSetUpFollowsLevelCondition(int level, int prey, string mission, float limit, bool skip)
	{
		LoadLevel(level);
		Assert.Equal(prey, Engine.objects.Count(o => o.tag == "Prey" && o.activeInHierarchy));
		Assert.Equal(mission, Text("Total"));
		Assert.Equal(mission, Text("Current"));
		Assert.InRange(Timer.total_time, limit - 0.1f, limit);
		Assert.Equal(skip, Active("SkipLevel"));
	}

	[Fact]
	public void TimerCountsDownInGameTimeAndLosesTheLevelAtZero()
	{
		LoadLevel(1);
		// 61.5 minus one second is 60.5, which is displayed as 1:00.
		Timer.total_time = 61.5f;
		Host.Wait(1);
		Assert.Equal("1:00", Text("Time"));
		// At timeScale 0 the timer must not move, so the countdown uses scaled game time.
		Time.timeScale = 0;
		Host.Wait(1);
		Assert.Equal(60.5f, Timer.total_time, 0.01f);
		Time.timeScale = 1;
		Timer.total_time = 0.5f;
		Host.Wait(0.6f);
		Assert.Equal(2, PlayerPrefs.GetInt("Condition"));
		Assert.Equal("GameOver", Level);
		Assert.True(Active("Lose"));
	}

	[Fact]
	public void EatingTheMissionsPreyWinsTheLevel()
	{
		LoadLevel(1);
		var current = Get("Current").GetComponent<Text>();
		// Mission 3 counts down through 2, 1 and 0, and the third catch wins.
		foreach (var left in new[] { "2", "1", "0" })
		{
			EatPrey();
			Assert.Equal(left, current.text);
		}
		Assert.Equal("GameOver", Level);
		Assert.Equal(1, PlayerPrefs.GetInt("Condition"));
		Assert.True(Active("Win"));
	}

	/// <summary>
	/// Against a start of about 300 seconds, 250 left earns three stars, 150 earns two and 50 earns
	/// one.
	/// </summary>
	[Theory]
	[InlineData(250, 3)]
	[InlineData(150, 2)]
	[InlineData(50, 1)]
	public void StarsFollowTheShareOfTimeLeft(float timeLeft, int stars)
	{
		LoadLevel(1);
		Timer.total_time = timeLeft;
		GameManager.currentCounter = 1;
		EatPrey();
		Assert.Equal(stars, PlayerPrefs.GetInt("StarCondition"));
		// Only the star matching StarCondition may be active.
		Assert.Equal(new[] { "Star" + stars }, new[] { "Star1", "Star2", "Star3" }.Where(Active));
	}

	/// <summary>
	/// Sound 1 means muted. Pause always pauses the listener, but Resume keeps it paused only when
	/// the pref is 1.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void PauseStopsTimeAndSoundAndResumeRestoresTheSetting(int sound)
	{
		PlayerPrefs.SetInt("Sound", sound);
		LoadLevel(1);
		Assert.Contains("ad: Unity video ad shown", Output(() => Host.Click("Pause")));
		Assert.True(Active("PausePanel"));
		Assert.True(AudioListener.pause);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(sound == 1 ? "mute" : "sound", Get("Sound").GetComponent<Image>().overrideSprite.name);
		Host.Click("Resume");
		Assert.False(Active("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(sound == 1, AudioListener.pause);
	}

	[Fact]
	public void LevelSoundTogglesThePrefIconAndListener()
	{
		LoadLevel(1);
		Host.Click("Pause");
		Host.Click("Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("mute", Get("Sound").GetComponent<Image>().overrideSprite.name);
		Host.Click("Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound", Get("Sound").GetComponent<Image>().overrideSprite.name);
		// Unmuting releases the listener at full volume even while the level is still paused.
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
	}

	[Theory]
	[InlineData("MainMenu", "MainMenu")]
	[InlineData("Restart", "Level1")]
	public void LeavingOrRestartingRestoresTimeAndKeepsTheSoundSetting(string button, string scene)
	{
		// Both exits restore timeScale to 1 but keep the muted listener paused; Loading is fetched
		// before the click.
		PlayerPrefs.SetInt("Sound", 1);
		LoadLevel(1);
		var loading = Get("Loading");
		Host.Click("Pause");
		Host.Click(button);
		Assert.True(loading.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(scene, Level);
	}

	[Fact]
	public void SkipLevelAsksThenShowsAnAdAndTheSkippedResult()
	{
		LoadLevel(2);
		Host.Click("SkipLevel");
		Assert.True(Active("SkipDialog"));
		Assert.Equal(0, Time.timeScale);
		Host.Click("No");
		Assert.False(Active("SkipDialog"));
		Assert.Equal(1, Time.timeScale);
		Host.Click("SkipLevel");
		// After Yes, the video ad plays and at 2.8 seconds Condition is 3 while the scene is still
		// Level1; GameOver follows by 3.1 seconds and names level 2.
		Assert.Contains("ad: Unity video ad shown", Output(() => { Host.Click("Yes"); Host.Wait(2.8f); }));
		Assert.Equal(3, PlayerPrefs.GetInt("Condition"));
		Assert.Equal("Level1", Level);
		Host.Wait(0.3f);
		Assert.Equal("GameOver", Level);
		Assert.Equal("You skipped level 2", Text("Message"));
	}

	[Fact]
	public void CameraChangeSwitchesBetweenTheTwoCameras()
	{
		LoadLevel(1);
		Host.Click("CameraChange");
		// Each click swaps which of the two cameras is active.
		Assert.Equal((false, true), (Active("Camera1"), Active("Camera2")));
		Host.Click("CameraChange");
		Assert.Equal((true, false), (Active("Camera1"), Active("Camera2")));
	}
}

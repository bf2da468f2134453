/*
 * GameOver tests: each presets Condition, LevelCondition and other prefs, loads the scene, and
 * checks the panels, the per-outcome counters and what the buttons do.
 */
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	static void LoadResult(int condition, int level = 1)
	{
		PlayerPrefs.SetInt("Condition", condition);
		PlayerPrefs.SetInt("LevelCondition", level);
		Load("GameOver");
	}

	[Fact]
	public void WinShowsRateUsAndTheStarAndCyclesTheWinCounterAndHidesNextOnLevelTen()
	{
		PlayerPrefs.SetInt("StarCondition", 2);
		// A win wraps CBGameOver from 2 to 0, the same way a loss wraps ACGameOver; Next is hidden
		// on level 10.
		PlayerPrefs.SetInt("CBGameOver", 2);
		LoadResult(1, 10);
		Assert.True(Active("Win"));
		Assert.True(Active("RateUs"));
		Assert.True(Active("Star2"));
		Assert.False(Active("Next"));
		Assert.Equal(0, PlayerPrefs.GetInt("CBGameOver"));
	}

	[Fact]
	public void WinAfterRatingHidesThePromptShowsNextAndCountsOn()
	{
		// With RateUs already 1 the prompt stays hidden and CBGameOver counts from 0 to 1.
		PlayerPrefs.SetInt("RateUs", 1);
		LoadResult(1, 3);
		Assert.False(Active("RateUs"));
		Assert.True(Active("Next"));
		Assert.Equal(1, PlayerPrefs.GetInt("CBGameOver"));
	}

	[Fact]
	public void LossShowsItsPanelPlaysTheSoundAndCyclesTheLossCounter()
	{
		PlayerPrefs.SetInt("ACGameOver", 2);
		Assert.Contains("sound: lose", Output(() => LoadResult(2)));
		Assert.True(Active("Lose"));
		Assert.False(Active("Win"));
		Assert.Equal(0, PlayerPrefs.GetInt("ACGameOver"));
	}

	/// <summary>
	/// Level 4 with 4 unlocked goes to 5 and unlocks it. Level 2 with 4 unlocked goes to 3 without
	/// lowering the unlock. Level 10 stays at 10.
	/// </summary>
	[Theory]
	[InlineData(4, 4, 5, 5)]
	[InlineData(2, 4, 3, 4)]
	[InlineData(10, 10, 10, 10)]
	public void NextUnlocksByItsRulesAndLoadsTheLevel(int level, int unlocked, int nextLevel, int nextUnlocked)
	{
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		LoadResult(3, level);
		Host.Click("Next");
		Assert.Equal((nextLevel, nextUnlocked), (PlayerPrefs.GetInt("LevelCondition"), PlayerPrefs.GetInt("UnlockedLevel")));
		Assert.Equal("Level1", Level);
	}

	[Fact]
	public void NextShowsTheAdOncePerLaunch()
	{
		// The first Next writes AdColony 1, which suppresses the ad on the second Next; the splash
		// resets it at launch.
		LoadResult(3);
		Assert.Contains("ad: Unity video ad shown", Output(() => Host.Click("Next")));
		Assert.Equal(1, PlayerPrefs.GetInt("AdColony"));
		LoadResult(3);
		Assert.DoesNotContain("ad: Unity video ad shown", Output(() => Host.Click("Next")));
	}

	[Fact]
	public void RestartWaitsTwoSecondsForTheAdAndMainMenuLeavesAtOnce()
	{
		LoadResult(2);
		var early = Output(() => { Host.Click("Restart"); Host.Wait(1.8f); });
		Assert.True(Get("Loading").activeSelf);
		Assert.DoesNotContain("shown", early);
		Assert.Contains("ad: AdMob interstitial shown\nad: next ad loaded\nscene: Level1", Output(() => Host.Wait(0.3f)));
		LoadResult(2);
		var loading = Get("Loading");
		// Unlike Restart, MainMenu changes the scene within the click.
		Host.Click("MainMenu");
		Assert.True(loading.activeSelf);
		Assert.Equal("MainMenu", Level);
	}

	[Fact]
	public void RateUsButtonsHideOrOpenTheStoreAndSetRateUs()
	{
		LoadResult(1);
		Host.Click("Facebook");
		Assert.False(Active("RateUs"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		// RateUs is cleared so that the prompt shows again for the second button.
		PlayerPrefs.SetInt("RateUs", 0);
		LoadResult(1);
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=", Output(() => Host.Click("GooglePlay")));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
	}
}

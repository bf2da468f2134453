/*
 * Tests for the splash, main menu and level selection scenes. Most checks read captured console
 * lines for the click sound, ads, scene loads and opened URLs, so both their order and their
 * absence are asserted. Delayed actions are checked by waiting 1.8 seconds to see nothing yet,
 * then 0.3 seconds more to see the effect.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashResetsLaunchPrefsAndOpensMainMenuByItself()
	{
		// The four launch prefs start at 1 and the sleep timeout starts at 0, so the splash can be
		// seen resetting both.
		foreach (var pref in new[] { "LevelCB", "CBGameOver", "ACGameOver", "AdColony" })
			PlayerPrefs.SetInt(pref, 1);
		Screen.sleepTimeout = 0;
		// Host.Main is fed one input line and its whole run's output is checked: the loading
		// scene, the interstitial load and the splash screen log in that order, then MainMenu and
		// the zeroed prefs.
		Console.SetIn(new StringReader("show\n"));
		var output = Output(Host.Main);
		Assert.Contains("scene: Loading\nad: AdMob interstitial loaded\nanalytics: screen Splash", output);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains("scene MainMenu", output);
		Assert.Contains("LevelCB=0, CBGameOver=0, ACGameOver=0, AdColony=0", output);
	}

	[Fact]
	public void MenuSoundFollowsThePrefAndClicksOnlyWhenUnmuting()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Load("MainMenu");
		AssertSound(muted: true);
		// Unmuting plays the click; the second toggle, which mutes, must print no sound line.
		Assert.Contains("sound: click", Output(() => Host.Click("Sound")));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		AssertSound(muted: false);
		Assert.DoesNotContain("sound:", Output(() => Host.Click("Sound")));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		AssertSound(muted: true);
	}

	/// <summary>
	/// Muted means a paused listener, volume 0 and the mute icon; unmuted means volume 1 and the
	/// sound icon.
	/// </summary>
	static void AssertSound(bool muted)
	{
		Assert.Equal(muted, AudioListener.pause);
		Assert.Equal(muted ? 0 : 1, AudioListener.volume);
		Assert.Equal(muted ? "mute" : "sound", Get("Sound").GetComponent<Image>().overrideSprite.name);
	}

	[Fact]
	public void PlayShowsLoadingThenTheAdAndLevelSelectionTwoSecondsLater()
	{
		Load("MainMenu");
		var early = Output(() => { Host.Click("Play"); Host.Wait(1.8f); });
		Assert.Contains("sound: click", early);
		Assert.True(Active("Loading"));
		Assert.DoesNotContain("shown", early);
		var later = Output(() => Host.Wait(0.3f));
		// The ad shown, the next ad loaded and the scene opened must appear in that order.
		Assert.Contains("ad: AdMob interstitial shown\nad: next ad loaded\nscene: LevelSelection", later);
	}

	[Fact]
	public void MoreGamesOpensTheStore()
	{
		Load("MainMenu");
		Assert.Contains("sound: click\nopen URL: https://store.example/apps/dev?id=0000000000000000000", Output(() => Host.Click("MoreGames")));
	}

	[Fact]
	public void SettingsStoreTheControlAndShowExactlyOneIndicator()
	{
		Load("MainMenu");
		Host.Click("Setting");
		Assert.True(Active("Settings"));
		var indicators = new[] { "Steering on", "Tilt on", "Buttons on" };
		// Control values 0, 1 and 2 index the indicator array; Steering goes last so that
		// CarControl ends at 0.
		foreach (var (button, control) in new[] { ("Tilt", 1), ("Buttons", 2), ("Steering", 0) })
		{
			Host.Click(button);
			Assert.Equal(control, PlayerPrefs.GetInt("CarControl"));
			Assert.Equal(new[] { indicators[control] }, indicators.Where(Active));
		}
		Host.Click("SettingClose");
		Assert.False(Active("Settings"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogNoClosesItYesQuits()
	{
		Load("MainMenu");
		Host.Run("key Escape");
		Assert.True(Active("Quit"));
		Host.Click("No");
		Assert.False(Active("Quit"));
		Host.Run("key Escape");
		Host.Click("Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FreshInstallUnlocksLevelOneAndALockedLevelOnlyClicks()
	{
		Load("LevelSelection");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		// Only Level1, besides Back, is interactable on a fresh install, so Level2 is called
		// directly. It must only play the click, with no loading screen and no scene change.
		Assert.Equal(new[] { "Level1" }, Engine.objects.Where(o => o.GetComponent<Button>()?.interactable == true && o.name != "Back").Select(o => o.name));
		var output = Output(() => { Get("LevelSelection").GetComponent<LevelSec>().Level2(); Host.Wait(2.1f); });
		Assert.Equal("sound: click\n", output);
		Assert.False(Active("Loading"));
		Assert.Equal("LevelSelection", Level);
	}

	[Fact]
	public void AnUnlockedLevelLoadsTheLevelSceneTwoSecondsLater()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		Load("LevelSelection");
		Assert.True(Get("Level3").GetComponent<Button>().interactable);
		Assert.False(Get("Level4").GetComponent<Button>().interactable);
		Host.Click("Level3");
		Host.Wait(1.8f);
		Assert.True(Active("Loading"));
		// LevelCondition is written only when the delayed load fires, so it still reads 0 here.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelCondition"));
		Host.Wait(0.3f);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelCondition"));
		Assert.Equal("Level1", Level);
	}

	[Fact]
	public void BackReturnsToTheMainMenuAfterTwoSeconds()
	{
		Load("LevelSelection");
		Host.Click("Back");
		Host.Wait(1.8f);
		Assert.Equal("LevelSelection", Level);
		Host.Wait(0.3f);
		Assert.Equal("MainMenu", Level);
	}
}

/*
 * Checks the level selection screen against progress saved in PlayerPrefs: which levels are
 * locked, how many stars each shows, the delayed Next button, the ads that change from one Next to
 * the next, and the Back button. Stars reads, in order, whether each of a level's starcheck star
 * objects is active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	static bool[] Stars (int level) =>
		Find ("Stars " + level).GetComponent<starcheck> ().stars.Select (s => s.activeSelf).ToArray ();

	[Fact]
	public void LocksButtonsAndStarsFollowTheSavedProgress ()
	{
		// A levelunlock of 2 opens level 2 and keeps level 3 locked. Next stays hidden until a
		// level is chosen.
		PlayerPrefs.SetInt ("levelunlock", 2);
		// Two saved stars light the first two of level 0's three.
		PlayerPrefs.SetInt ("lvlstar0", 2);
		PlayerPrefs.SetInt ("lvlstar1", 5);
		Run ("load LevelSelection");
		Assert.False (Shown ("Lock 2"));
		Assert.True (Shown ("Lock 3"));
		Assert.True (Find ("Level 2").GetComponent<Button> ().interactable);
		Assert.False (Find ("Level 3").GetComponent<Button> ().interactable);
		Assert.False (Shown ("Next"));
		Assert.Equal (new[] { true, true, false }, Stars (0));
		// A saved count above the level's three stars turns on all three.
		Assert.Equal (new[] { true, true, true }, Stars (1));
	}

	[Fact]
	public void ChoosingALevelAnimatesItsButtonAndShowsNextAfterEightTenthsOfASecond ()
	{
		// Next is still hidden 0.7 s after the choice and is shown by 0.9 s.
		Run ("load LevelSelection", "tap level 0", "wait 0.7");
		Assert.Contains ("Level 0 animates: lvl", Log);
		Assert.False (Shown ("Next"));
		Run ("wait 0.2");
		Assert.True (Shown ("Next"));
	}

	[Fact]
	public void NextShowsNoAdThenChartboostThenAdMobAndLoadsGamePlayThroughTheOverlay ()
	{
		// The ad changes with each Next within one run: none the first time, Chartboost the
		// second, AdMob the third. The first Next shows the loading dots and reaches GamePlay
		// within 0.1 s.
		Run ("load LevelSelection", "tap level 0", "tap next");
		Assert.DoesNotContain ("Ad:", Log);
		Assert.True (Shown ("Dot 1"));
		Run ("wait 0.1");
		Assert.Equal ("GamePlay", Host.SceneName);
		Run ("load LevelSelection", "tap level 0", "tap next");
		Assert.Contains ("Ad: Chartboost interstitial", Log);
		Assert.DoesNotContain ("Ad: AdMob interstitial", Log);
		Run ("load LevelSelection", "tap level 0", "tap next");
		Assert.Contains ("Ad: AdMob interstitial", Log);
	}

	[Fact]
	public void BackShowsAUnityAdAndOpensTheMainMenu ()
	{
		Run ("load LevelSelection", "tap back");
		Assert.Contains ("Ad: Unity ad", Log);
		Assert.Equal ("MainMenu", Host.SceneName);
	}
}

/*
 * Runs the game from boot instead of from a loaded scene: a full level reached through the menus,
 * the splash timing, and the objects and settings that outlive a scene change or a restart of the
 * program. Restart keeps only the PlayerPrefs file, so anything that survives it came from saved
 * data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void ALevelPlayedFromTheStartEndsWithThreeStarsAndTheNextRunFindsLevelOneOpen ()
	{
		// Before any play, level 1 is locked.
		Run ("tap Play", "wait 1");
		Assert.False (Find ("Level 1").GetComponent<Button> ().interactable);
		Run ("tap level 0", "wait 1", "tap next", "wait 1", "tap ok");
		Assert.Equal ("Jump Upto 300 ft With Minimum 3 Vehicles to Complete The Challenge", Find ("StartText").GetComponent<Text> ().text);
		// Five jumps of 160 earn three stars.
		for (int turn = 0; turn < 5; turn++)
			Run ("key UpArrow 3", "jump 160", "wait 6");
		Assert.True (Shown ("LevelCompleteBox"));
		Assert.Equal (3, Enumerable.Range (1, 3).Count (i => Shown ("Star " + i)));

		// After the program starts again, level 1 is open from saved progress alone.
		Restart ();
		Run ("tap Play", "wait 1");
		Assert.True (Find ("Level 1").GetComponent<Button> ().interactable);
		Assert.False (Shown ("Lock 1"));
	}

	[Fact]
	public void SplashShowsItsBarAfterWaitTimeThenLoadsTheMainMenu ()
	{
		Run ("load Splash");
		// The bar is hidden at 0.9 s and shown by 1.02 s, and the main menu loads within the next
		// 0.1 s.
		Host.Run (0.9f);
		Assert.False (Shown ("SplashBar"));
		Host.Run (0.12f);
		Assert.True (Shown ("SplashBar"));
		Assert.Equal ("Splash", Host.SceneName);
		Host.Run (0.1f);
		Assert.Equal ("MainMenu", Host.SceneName);
	}

	[Fact]
	public void OneAppControllerIsKeptAcrossScenesAndCoinsFallBackToDefaultCoins ()
	{
		var kept = AppController.Instance;
		// After leaving MainMenu and coming back, the first AppController is still alive and is
		// the only one. With nothing saved, Coins reads 500.
		Run ("tap Play", "wait 1", "tap back", "wait 1");
		Assert.Equal ("MainMenu", Host.SceneName);
		Assert.True (kept);
		Assert.Same (kept, Assert.Single (Host.Objects, g => g.GetComponent<AppController> () != null).GetComponent<AppController> ());
		Assert.Equal (500, kept.Coins);
	}

	[Theory]
	[InlineData (1, 1)]
	[InlineData (2, 3)]
	[InlineData (3, 5)]
	public void TheQualityChoiceIsKeptAndLoadQualityAppliesItsIndex (int choice, int level)
	{
		// The choice survives Restart, and LoadQuality maps choices 1, 2 and 3 to engine levels 1,
		// 3 and 5.
		AppController.Instance.Quality = choice;
		Restart ();
		AppController.Instance.LoadQuality ();
		Assert.Equal (level, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void OneMusicObjectPlaysAcrossScenes ()
	{
		var music = GameObject.FindGameObjectWithTag ("bgm");
		// After returning to the menu, the bgm object found at boot is the only one.
		Run ("tap Play", "wait 1", "tap back", "wait 1");
		Assert.Equal ("MainMenu", Host.SceneName);
		Assert.Single (Host.Objects, g => g.tag == "bgm");
		Assert.Same (music, GameObject.FindGameObjectWithTag ("bgm"));
	}
}

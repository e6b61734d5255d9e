/*
 * Checks the main menu: the loading panel behind Play, the store links, and the options panel,
 * whose sliders feed volumes into the AudioMixer and whose buttons set the quality. It also checks
 * the auto-adapt mode, where one AdaptQuality replaces the quality buttons and follows the frame
 * rate.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayShowsTheLoadingPanelAndFillsItsBarWhileTheLevelSelectionLoads ()
	{
		Run ("tap Play");
		Assert.True (Shown ("LoadingPanel"));
		var bar = Find ("LoadingFillBar").GetComponent<Slider> ();
		// Runs at most 60 frames and stops as soon as the scene changes, so a load that never
		// finishes fails on the next assert instead of looping.
		for (int i = 0; i < 60 && Host.SceneName == "MainMenu"; i++)
			Host.Frame ();
		Assert.Equal ("LevelSelection", Host.SceneName);
		Assert.Equal (1, bar.value);
	}

	[Fact]
	public void MoreAndRateOpenTheAndroidLinks ()
	{
		// Each button logs the URL it opens.
		Run ("tap More", "tap Rate");
		Assert.Contains ("Open URL: market://search?q=pub:Example", Log);
		Assert.Contains ("Open URL: market://details?id=com.example.carjump", Log);
	}

	[Fact]
	public void TheOptionsSlidersSetTheMixersVolumes ()
	{
		// Each slider value reaches the mixer unchanged and is read back by parameter name: master
		// -10, music -20, sfx -30.
		Run ("tap ShowOptions", "set MasterVolSlider -10", "set MusicVolSlider -20", "set SfxVolSlider -30");
		Assert.True (Shown ("OptionsPanel"));
		var mixer = Object.FindObjectOfType<MainMenu> ().mainMixer;
		Assert.True (mixer.GetFloat ("masterVol", out float master) && master == -10);
		Assert.True (mixer.GetFloat ("musicVol", out float music) && music == -20);
		Assert.True (mixer.GetFloat ("sfxVol", out float sfx) && sfx == -30);
	}

	[Fact]
	public void ASliderWhoseUseFlagIsOffIsHidden ()
	{
		// The menu is loaded by hand so the flag can be cleared before a frame runs.
		Host.Load ("MainMenu");
		Object.FindObjectOfType<MainMenu> ().useMusicSlider = false;
		Host.Frame ();
		Run ("tap ShowOptions");
		Assert.False (Shown ("MusicVolSlider"));
		Assert.True (Shown ("SfxVolSlider"));
	}

	[Fact]
	public void SetQualityStoresAppliesAndHighlightsTheChoice ()
	{
		// High is gray at the start. SetQuality 2 stores choice 2, sets engine level 3 and moves
		// the gray to Medium.
		Assert.Equal (Color.gray, Find ("HighQualityBtn").GetComponent<Image> ().color);
		Run ("tap ShowOptions", "tap SetQuality 2");
		Assert.Equal (2, AppController.Instance.Quality);
		Assert.Equal (3, QualitySettings.GetQualityLevel ());
		Assert.Equal (Color.gray, Find ("MediumQualityBtn").GetComponent<Image> ().color);
		Assert.Equal (Color.white, Find ("HighQualityBtn").GetComponent<Image> ().color);
	}

	[Fact]
	public void AutoAdaptHidesTheQualityButtonsKeepsOneAdaptQualityAndFollowsTheFrameRate ()
	{
		// Auto adapt is chosen at boot, so the program starts again. After a trip to the selection
		// screen and back, the quality buttons stay hidden and the same single active AdaptQuality
		// remains.
		Restart (autoAdapt: true);
		var adapt = Object.FindObjectOfType<AdaptQuality> ();
		Run ("tap Play", "wait 1", "tap back", "wait 1");
		Assert.Equal ("MainMenu", Host.SceneName);
		Assert.False (Find ("LowQualityBtn").activeSelf);
		Assert.Same (adapt, Assert.Single (Host.Objects, g => g.activeInHierarchy && g.GetComponent<AdaptQuality> () != null).GetComponent<AdaptQuality> ());
		// Ten seconds at 10 fps drop the choice to 1 and the engine level to 1; ten seconds at 60
		// fps raise them to 3 and 5.
		Run ("fps 10", "wait 10");
		Assert.Equal (1, AppController.Instance.Quality);
		Assert.Equal (1, QualitySettings.GetQualityLevel ());
		Run ("fps 60", "wait 10");
		Assert.Equal (3, AppController.Instance.Quality);
		Assert.Equal (5, QualitySettings.GetQualityLevel ());
	}
}

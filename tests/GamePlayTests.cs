/*
 * Drives the GamePlay scene through text commands and checks the jump challenge end to end: where
 * the cars stand and how they are painted, how each car is released, camera hand-offs while it
 * flies and falls, hits counted against the level's target, and the stars, unlocks and boxes at
 * the end, plus the pause menu. The helpers find cars by their Player component and treat the one
 * with an enabled Player as the car whose turn it is. Turns plays a whole level, so any test that
 * uses it needs each turn to finish inside its six-second wait.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>
	/// Only active objects count, so a car deactivated after its turn drops out of the list.
	/// </summary>
	static GameObject[] Cars () => Host.Objects.Where (g => g.activeInHierarchy && g.GetComponent<Player> () != null).ToArray ();

	/// <summary>
	/// Single throws unless exactly one car has its Player enabled, so calling this before ok fails
	/// the test.
	/// </summary>
	static GameObject Car () => Cars ().Single (g => g.GetComponent<Player> ().enabled);

	static string Challenge () => Find ("StartText").GetComponent<Text> ().text;

	/// <summary>
	/// Counts how many of Star 1, Star 2 and Star 3 are active.
	/// </summary>
	static int StarsShown () => Enumerable.Range (1, 3).Count (i => Shown ("Star " + i));

	/// <summary>ok, then a turn a height: the car released, its jump, and the wait for the next.</summary>
	static void Turns (params int[] heights)
	{
		Run ("tap ok");
		// Three seconds of UpArrow outlast the release delay of about 2.5 s. Six seconds of
		// waiting outlast the five seconds between ground contact and the next car. So each height
		// lands on its own car.
		foreach (int height in heights)
			Run ("key UpArrow 3", "jump " + height, "wait 6");
	}

	/// <summary>
	/// Moves the car straight up or down, keeping x and z, then runs one frame so the height text
	/// and the cameras react to the new y.
	/// </summary>
	static void Fly (GameObject car, float y)
	{
		car.transform.position = new Vector3 (car.transform.position.x, y, car.transform.position.z);
		Host.Frame ();
	}

	[Fact]
	public void FiveDistinctCarsStandOnThePositionsUnderTheChallenge ()
	{
		Run ("load GamePlay");
		// The positions are sorted because only the set of x values is under test, not the order
		// of Host.Objects.
		Assert.Equal (new float[] { 0, 10, 20, 30, 40 }, Cars ().Select (c => c.transform.position.x).OrderBy (x => x));
		Assert.True (Shown ("StartBox"));
		Assert.Equal ("Jump Upto 300 ft With Minimum 3 Vehicles to Complete The Challenge", Challenge ());
	}

	[Fact]
	public void EachCarInPlayIsPaintedWithOneOfItsMaterials ()
	{
		Run ("load GamePlay", "wait 0.1");
		// Every active car must show a material taken from its own ChangeMaterial list.
		Assert.All (Cars (), c => Assert.Contains (c.GetComponent<Renderer> ().material, c.GetComponent<ChangeMaterial> ().materials));
	}

	[Fact]
	public void OkStartsTheFirstTurnAndUpArrowOrKinematicReleasesTheCarAfterTwoAndAHalfSeconds ()
	{
		Run ("load GamePlay", "tap ok");
		var body = Car ().GetComponent<Rigidbody> ();
		Assert.True (Shown ("Point"));
		// After ok, the dashboard reads the car whose turn it is.
		Assert.Same (Car ().GetComponent<RCC_CarControllerV3> (), Find ("Dashboard").GetComponent<RCC_DashboardInputs> ().carController);
		// A 0.1 s press followed by 2.3 s of waiting leaves the body kinematic at 2.4 s, and 0.2 s
		// more frees it, so the release falls between 2.4 and 2.6 s after the press.
		Run ("key UpArrow 0.1", "wait 2.3");
		Assert.True (body.isKinematic);
		Run ("wait 0.2");
		Assert.False (body.isKinematic);

		// Tapping kinematic is the second way to start a release: on the next car it frees the
		// body between 2.4 and 2.6 s after the tap. Car() is read again because the turn has moved
		// on.
		Run ("jump 100", "wait 6", "tap kinematic", "wait 2.4");
		Assert.True (Car ().GetComponent<Rigidbody> ().isKinematic);
		Run ("wait 0.2");
		Assert.False (Car ().GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void TheFollowCameraPointsAtTheCarWhoseTurnItIs ()
	{
		Run ("load GamePlay", "tap ok", "key UpArrow 3", "jump 100");
		var camera = Find ("CMFollowCamera").GetComponent<CinemachineVirtualCamera> ();
		var first = Car ();
		// Follow and LookAt both move from the first car to the next once the first car's turn
		// ends, within six seconds of its jump.
		Assert.Same (first.transform, camera.Follow);
		Assert.Same (first.transform, camera.LookAt);
		Run ("wait 6");
		var next = Car ();
		Assert.NotSame (first, next);
		Assert.Same (next.transform, camera.Follow);
		Assert.Same (next.transform, camera.LookAt);
	}

	[Fact]
	public void ThePlayerShowsTheHeightClimbingAndSwitchesCamerasByBandFalling ()
	{
		Run ("load GamePlay", "tap ok", "key UpArrow 3");
		var car = Car ();
		// Sends the trigger directly so the car touches the Point collider without driving to it.
		// The contact hides Point and shows the follow camera.
		car.SendMessage ("OnTriggerEnter", Find ("Point").GetComponent<Collider> ());
		Assert.False (Shown ("Point"));
		Assert.True (Shown ("CMFollowCamera"));
		// A y of 37.8 reads as 185 ft, in whole feet followed by the unit.
		Fly (car, 37.8f);
		Assert.Equal ("185 ft", Find ("HeightText").GetComponent<Text> ().text);
		// The climb to 170 sets a peak before the drops through 160, 120 and 70, which show band
		// cameras 3, 2 and 1 in turn.
		Fly (car, 170);
		Fly (car, 160);
		Assert.True (Shown ("BandCamera 3"));
		Fly (car, 120);
		Assert.True (Shown ("BandCamera 2"));
		Fly (car, 70);
		Assert.True (Shown ("BandCamera 1"));
		Assert.Equal ("850 ft", Find ("HeightText").GetComponent<Text> ().text);
		// At 40 the band cameras and the follow camera give way to the RCC camera, and time runs
		// at 1.5.
		Fly (car, 40);
		Assert.False (Shown ("BandCamera 1"));
		Assert.False (Shown ("CMFollowCamera"));
		Assert.True (Shown ("RCCCamera"));
		Assert.Equal (1.5f, Time.timeScale);
	}

	[Fact]
	public void AJumpToExactlyTheTargetHeightIsAHitAndOneBelowItIsNot ()
	{
		// Level 0's target lies between jumps of 59 and 60: 60 raises target_count to 1, and 59
		// leaves it at 1.
		Run ("load GamePlay", "tap ok", "key UpArrow 3", "jump 60");
		Assert.Equal (1, GameManager.target_count);
		Run ("wait 6", "key UpArrow 3", "jump 59");
		Assert.Equal (1, GameManager.target_count);
	}

	[Fact]
	public void ATimeTriggerSlowsTimeAndACamChangeTriggerHandsBackToTheRccCamera ()
	{
		// The time trigger drops timeScale to 0.2 at once. 25 s later it has reached 0.4, compared
		// to three decimals.
		Run ("load GamePlay", "tap ok", "key UpArrow 3", "enter time");
		Assert.Equal (0.2f, Time.timeScale);
		Run ("wait 25");
		Assert.Equal (0.4f, Time.timeScale, 3);
		Assert.False (Shown ("RCCCamera"));
		Run ("enter cam_change");
		Assert.True (Shown ("RCCCamera"));
		Assert.False (Shown ("CMFollowCamera"));
	}

	[Fact]
	public void GroundContactEndsTheTurnAndTheNextCarGoesFiveSecondsLater ()
	{
		// The jump to 100 ends in ground contact, which shows the particle and hides the height
		// text. The same car keeps the turn at 4.9 s, is deactivated by 5.1 s, and Point shows
		// again for the next car.
		Run ("load GamePlay", "tap ok", "key UpArrow 3", "jump 100");
		var first = Car ();
		Assert.True (Shown ("Particle"));
		Assert.False (Shown ("HeightText"));
		Run ("wait 4.9");
		Assert.Same (first, Car ());
		Run ("wait 0.2");
		Assert.False (first.activeSelf);
		Assert.NotSame (first, Car ());
		Assert.True (Shown ("Point"));
	}

	[Theory]
	[InlineData (4, 2)]
	[InlineData (3, 1)]
	public void FourOrThreeHitsSaveTwoOrOneStarsAndUnlockTheNextLevel (int hits, int stars)
	{
		Run ("load GamePlay");
		// Turn i jumps 100 (a hit) while i is below hits, otherwise 40 (a miss). Hits 4 gives 100,
		// 100, 100, 100, 40 and two stars; hits 3 gives one star. In both cases lvlstar0 saves the
		// stars and levelunlock rises from 0 to 1.
		Turns (Enumerable.Range (0, 5).Select (i => i < hits ? 100 : 40).ToArray ());
		Assert.True (Shown ("LevelCompleteBox"));
		Assert.Equal (stars, PlayerPrefs.GetInt ("lvlstar0"));
		Assert.Equal (stars, StarsShown ());
		Assert.Equal (1, PlayerPrefs.GetInt ("levelunlock"));
	}

	[Fact]
	public void UnderThreeHitsIsGameOver ()
	{
		Run ("load GamePlay");
		// With two hits out of five, GameOverBox shows, no star key is written and level 1 stays
		// locked.
		Turns (100, 100, 40, 40, 40);
		Assert.True (Shown ("GameOverBox"));
		Assert.False (Shown ("LevelCompleteBox"));
		Assert.False (PlayerPrefs.HasKey ("lvlstar0"));
		Assert.Equal (0, PlayerPrefs.GetInt ("levelunlock"));
	}

	[Fact]
	public void AWorseReplayKeepsTheSavedStars ()
	{
		// Three stars and level 1 are already saved. The four-hit replay earns two stars, yet the
		// higher saved count and the unlock both stay.
		PlayerPrefs.SetInt ("levelunlock", 1);
		PlayerPrefs.SetInt ("lvlstar0", 3);
		Run ("load GamePlay");
		Turns (100, 100, 100, 100, 40);
		Assert.Equal (3, PlayerPrefs.GetInt ("lvlstar0"));
		Assert.Equal (3, StarsShown ());
		Assert.Equal (1, PlayerPrefs.GetInt ("levelunlock"));
	}

	[Fact]
	public void TheLastLevelShowsItsOwnBox ()
	{
		PlayerPrefs.SetInt ("levelunlock", 9);
		// After choosing level 9 on the selection screen, the challenge asks for 750 ft. Five
		// jumps of 160 end on LastLevelBox, and levelunlock stays at 9.
		Run ("load LevelSelection", "tap level 9", "tap next", "wait 0.1");
		Assert.Equal ("Jump Upto 750 ft With Minimum 3 Vehicles to Complete The Challenge", Challenge ());
		Turns (160, 160, 160, 160, 160);
		Assert.True (Shown ("LastLevelBox"));
		Assert.False (Shown ("LevelCompleteBox"));
		Assert.Equal (9, PlayerPrefs.GetInt ("levelunlock"));
	}

	[Fact]
	public void PauseStopsTimeAndQuietsTheMusicAndResumeUndoesIt ()
	{
		// The bgm object exists after boot, so its AudioSource is read once and checked again
		// after both pause and resume.
		var music = GameObject.FindGameObjectWithTag ("bgm").GetComponent<AudioSource> ();
		// Pause sets timeScale to 0 and the music volume to 0.2; resume puts both back to 1.
		Run ("load GamePlay", "tap pause");
		Assert.True (Shown ("PauseBox"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0.2f, music.volume);
		Run ("tap resume");
		Assert.False (Shown ("PauseBox"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, music.volume);
	}

	[Fact]
	public void HomeShowsAUnityAdAndGoesBackToTheMainMenuAtFullVolume ()
	{
		// Home logs a Unity ad and puts time and volume back to 1 as it leaves for MainMenu.
		Run ("load GamePlay", "tap pause", "tap home", "wait 0.1");
		Assert.Contains ("Ad: Unity ad", Log);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, GameObject.FindGameObjectWithTag ("bgm").GetComponent<AudioSource> ().volume);
		Assert.Equal ("MainMenu", Host.SceneName);
	}

	[Fact]
	public void RestartShowsAnAdMobAdAndLoadsTheLevelAnew ()
	{
		// Restart reloads GamePlay, so the log names that scene twice and no car holds a turn
		// afterwards.
		Run ("load GamePlay", "tap ok", "tap pause", "tap restart", "wait 0.1");
		Assert.Contains ("Ad: AdMob interstitial", Log);
		Assert.Equal (2, Regex.Matches (Log, "Scene loaded: GamePlay").Count);
		Assert.Equal (1, Time.timeScale);
		Assert.DoesNotContain (Cars (), c => c.GetComponent<Player> ().enabled);
	}

	[Fact]
	public void RestartAfterACompletedLevelReplaysIt ()
	{
		// Level 0 is chosen on the selection screen and played with five hits. restart_lvlcomp
		// then reloads the same level with its 300 ft challenge.
		Run ("load LevelSelection", "tap level 0", "tap next", "wait 0.1");
		Turns (100, 100, 100, 100, 100);
		Run ("tap restart_lvlcomp", "wait 0.1");
		Assert.Equal ("Jump Upto 300 ft With Minimum 3 Vehicles to Complete The Challenge", Challenge ());
		Assert.Equal (0, GameManager.lvl_no);
	}

	[Fact]
	public void NextLevelAfterACompletedLevelPlaysTheNextOneAndRestartReplaysThatOne ()
	{
		Run ("load GamePlay");
		Turns (100, 100, 100, 100, 100);
		// NextLevel moves lvl_no from 0 to 1 and the challenge to 350 ft. restart_lvlcomp then
		// repeats level 1, not level 0.
		Run ("tap NextLevel", "wait 0.1");
		Assert.Equal ("Jump Upto 350 ft With Minimum 3 Vehicles to Complete The Challenge", Challenge ());
		Assert.Equal (1, GameManager.lvl_no);
		Turns (100, 100, 100, 100, 100);
		Run ("tap restart_lvlcomp", "wait 0.1");
		Assert.Equal ("Jump Upto 350 ft With Minimum 3 Vehicles to Complete The Challenge", Challenge ());
		Assert.Equal (1, GameManager.lvl_no);
	}

	[Fact]
	public void RcarPutsTheCarWhoseTurnItIsBackOnItsWheels ()
	{
		Run ("load GamePlay", "tap ok");
		var car = Car ();
		// The car is tipped to a roll of 170 with a heading of 30. rcar brings it back to (0, 30,
		// 0), keeping only the heading of the car whose turn it is.
		car.transform.rotation = Quaternion.Euler (0, 30, 170);
		Run ("tap rcar");
		Assert.Equal (new Vector3 (0, 30, 0), car.transform.rotation.eulerAngles);
	}
}

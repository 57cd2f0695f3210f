/*
 * Drives the Gameplay1 scene through its public methods and checks the results: which objects are
 * active, PlayerPrefs values, printed lines and the scene names that PlayerLoop.Run returns. Level
 * sets the PlayerPrefs that pick mode, level and vehicle, builds the scene and runs Awake and
 * Start. Timed checks go through Wait and OnAt, which keep clock so that each expected moment
 * counts from the level's start.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class GameplayTests : EngineTest {
	Gameplay game;
	/// <summary>
	/// Seconds passed to Wait; it starts at 0 and Level does not reset it.
	/// </summary>
	float clock;

	// Gameplay1 with vehicle 2 and the mode and level given, after Awake and Start.
	Gameplay Level (string mode, int value, string levelkey, int level) {
		PlayerPrefs.SetInt (mode, value);
		PlayerPrefs.SetInt (levelkey, level);
		PlayerPrefs.SetInt ("VehicleNumber", 2);
		game = Scenes.Gameplay1 ();
		PlayerLoop.Run (0);
		return game;
	}
	GameObject Car () {
		return game.vehicles [2];
	}
	/// <summary>
	/// Compares activeSelf, so a child under an inactive parent still counts as on.
	/// </summary>
	void Active (bool expected, params GameObject[] objects) {
		foreach (GameObject go in objects) {
			Assert.Equal (expected, go.activeSelf);
		}
	}
	/// <summary>
	/// Run rounds to whole 0.02 s frames, e.g. 6.9 s is 345 frames; clock adds the seconds asked
	/// for.
	/// </summary>
	void Wait (float seconds) {
		PlayerLoop.Run (seconds);
		clock += seconds;
	}
	// Checks that the objects are off just before the time since the level started, and on after it.
	void OnAt (float at, params GameObject[] objects) {
		// The change must fall within 0.1 s of at: e.g. OnAt(5) from clock 0 waits 4.9 s and
		// checks off, then goes on to 5.1 s and checks on; a later OnAt(7) then waits 1.8 s.
		Wait (at - 0.1f - clock);
		Active (false, objects);
		Wait (0.2f);
		Active (true, objects);
	}
	AudioSource[] Sources () {
		return (AudioSource[])Object.FindObjectsOfType (typeof (AudioSource));
	}

	[Fact]
	public void CheckModeStartPlacesTheCarAndGivesControlAt7AndAHalfSeconds () {
		// LeveNo 4 picks levels child 3, whose spawn Scenes places at (40, 0, 0); _vehicles 9 to
		// 11 are on, while their neighbours 8 and 12 are off.
		Level ("ChekMode", 1, "LeveNo", 4);
		Transform spawn = game.levels.transform.GetChild (3).GetChild (0);
		Active (true, spawn.parent.gameObject, Car (), game._vehicles [9], game._vehicles [10], game._vehicles [11]);
		Active (false, game._vehicles [8], game._vehicles [12], game.carcanvas);
		Assert.Equal (spawn.position, Car ().transform.position);
		Assert.Same (Car ().transform, game.maincamera.GetComponent<SmoothFollow> ().target);
		Assert.False (Car ().GetComponent<playerdamage> ().enabled);
		// The countdown clips have played by 7.4 s, but control and the gameplay music come only
		// between 7.4 and 7.6 s.
		Wait (7.4f);
		Assert.True (Printed ("play threeclip") && Printed ("play twoclip") && Printed ("play oneclip") && Printed ("play goclip"));
		Assert.False (Car ().GetComponent<RCC_CarControllerV3> ().enabled || game._vehicles [9].GetComponent<RCC_CarControllerV3> ().canControl);
		Wait (0.2f);
		Assert.True (Car ().GetComponent<RCC_CarControllerV3> ().enabled && game._vehicles [9].GetComponent<RCC_CarControllerV3> ().canControl && Printed ("play gameplayclip"));
	}

	[Fact]
	public void PoliceModeStartPlacesTheCarAndGivesControlAt7Seconds () {
		// LeveNo1 2 picks levels2 child 1, with its spawn at (20, 0, 100); the player's damage
		// stays on, and control comes between 6.9 and 7.1 s.
		Level ("PoliceMode", 2, "LeveNo1", 2);
		Transform spawn = game.levels2.transform.GetChild (1).GetChild (0);
		Active (true, spawn.parent.gameObject, game._vehicles2 [3], game._vehicles2 [5]);
		Active (false, game.numbering, game._vehicles2 [6]);
		Assert.Equal (spawn.position, Car ().transform.position);
		Assert.Same (Car ().transform, game.maincamera.GetComponent<SmoothFollow> ().target);
		Assert.True (Car ().GetComponent<playerdamage> ().enabled);
		Wait (6.9f);
		Assert.False (Car ().GetComponent<RCC_CarControllerV3> ().enabled || game._vehicles2 [3].GetComponent<RCC_CarControllerV3> ().canControl);
		Wait (0.2f);
		Assert.True (Car ().GetComponent<RCC_CarControllerV3> ().enabled && game._vehicles2 [3].GetComponent<RCC_CarControllerV3> ().canControl);
	}

	[Fact]
	public void FreeModeStartGivesControlAtOnceAndStartsTheTimer () {
		// Free mode gives control at once, shows stunts and starts the timer at 1:16 with check
		// set.
		Level ("FreeMode", 3, "LeveNo2", 2);
		Transform spawn = game.levels3.transform.GetChild (1).GetChild (0);
		Active (true, spawn.parent.gameObject, game.stunts);
		Assert.Equal (spawn.position, Car ().transform.position);
		Assert.Same (Car ().transform, game.maincamera.GetComponent<SmoothFollow> ().target);
		Assert.True (Car ().GetComponent<RCC_CarControllerV3> ().enabled);
		Assert.True (game._time.check);
		Assert.Equal (new int[] { 1, 16 }, new int[] { game._time.Minutes, game._time.Seconds });
	}

	[Fact]
	public void SeveralModesSetPlayCheckModeThenPoliceMode () {
		// With several modes set, check mode wins over police and free, and police wins over free;
		// Reset clears objects and PlayerPrefs between the two rounds, so FreeMode is set again.
		PlayerPrefs.SetInt ("LeveNo1", 1);
		PlayerPrefs.SetInt ("FreeMode", 3);
		Level ("ChekMode", 1, "LeveNo", 1);
		Active (false, game.levels2.transform.GetChild (0).gameObject, game.levels3.transform.GetChild (0).gameObject, game.stunts);
		Active (true, game.levels.transform.GetChild (0).gameObject);
		PlayerLoop.Reset ();
		PlayerPrefs.SetInt ("FreeMode", 3);
		Level ("PoliceMode", 2, "LeveNo1", 1);
		Active (false, game.levels3.transform.GetChild (0).gameObject, game.stunts);
		Active (true, game.levels2.transform.GetChild (0).gameObject);
	}

	[Theory]
	[InlineData (6, 0, false)]
	[InlineData (9, 0, false)]
	[InlineData (5, 0, true)]
	[InlineData (1, 7, false)]
	public void TheWaypointsAreOffForLevels6To9OfEitherMode (int level, int policelevel, bool on) {
		// The police level counts too: check level 1 with police level 7 still turns the waypoints
		// off, while level 5 leaves them on.
		PlayerPrefs.SetInt ("LeveNo1", policelevel);
		Level ("ChekMode", 1, "LeveNo", level);
		Assert.Equal (on, game._waypoints.activeSelf);
	}

	[Theory]
	[InlineData (1, 0, 50)]
	[InlineData (2, 1, 16)]
	[InlineData (3, 1, 0)]
	[InlineData (4, 1, 10)]
	[InlineData (5, 0, 55)]
	[InlineData (6, 1, 0)]
	[InlineData (7, 1, 10)]
	[InlineData (8, 1, 10)]
	[InlineData (9, 1, 20)]
	[InlineData (10, 1, 40)]
	public void FreeModeTimeLimitsByLevel (int level, int minutes, int seconds) {
		// Each free level has its own limit, e.g. level 3 is 1:00 and level 5 is 0:55.
		Level ("FreeMode", 3, "LeveNo2", level);
		Assert.Equal (new int[] { minutes, seconds }, new int[] { game._time.Minutes, game._time.Seconds });
	}

	[Theory]
	[InlineData (0, false)]
	[InlineData (1, true)]
	public void TheSoundSettingSwitchesTheCameraSource (int sound, bool on) {
		PlayerPrefs.SetInt ("sound", sound);
		Level ("ChekMode", 1, "LeveNo", 1);
		Assert.Equal (on, game.maincamera.GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void SmokeShowsWhileADriveButtonIsHeld () {
		Level ("ChekMode", 1, "LeveNo", 1);
		GameObject smoke = Car ().transform.Find ("Smoke").gameObject;
		// Button 1 held for one frame shows the car's Smoke child; released for one frame, it
		// hides it.
		game._btns [1].pressing = true;
		Wait (0.02f);
		Assert.True (smoke.activeSelf);
		game._btns [1].pressing = false;
		Wait (0.02f);
		Assert.False (smoke.activeSelf);
	}

	[Fact]
	public void PauseMutesAndShowsThePauseDialogAfterASecond () {
		// Stop prints only while the music is playing, so sound is set to 1 first; pausing
		// disables every source still found, and the dialog replaces pauseloading at 1 s.
		PlayerPrefs.SetInt ("sound", 1);
		Level ("ChekMode", 1, "LeveNo", 1);
		game.OnPause ();
		Assert.True (game.pauseloading.activeSelf && Printed ("stop gameplayclip"));
		Assert.All (Sources (), source => Assert.False (source.enabled));
		OnAt (1, game.PauseDialog);
		Assert.False (game.pauseloading.activeSelf);
	}

	[Fact]
	public void ResumeClosesThePauseDialogAndUnmutesAfterHalfASecond () {
		Level ("ChekMode", 1, "LeveNo", 1);
		game.OnPause ();
		Wait (1.1f);
		// Resume hides the dialog at once; the sources come back between 0.4 and 0.6 s later.
		game.OnResume ();
		Assert.False (game.PauseDialog.activeSelf);
		Wait (0.4f);
		Assert.All (Sources (), source => Assert.False (source.enabled));
		Wait (0.2f);
		Assert.All (Sources (), source => Assert.True (source.enabled));
		Assert.False (game.dummyloading.activeSelf);
	}

	[Fact]
	public void RestartReloadsGameplay () {
		Level ("ChekMode", 1, "LeveNo", 1);
		game.OnRestart ();
		// OnRestart's load lands between 0.3 and 0.5 s, and the Run that reports it has killed the
		// old scene, so Level can build a fresh one; OnRestart1 loads within Run(0).
		Assert.Null (PlayerLoop.Run (0.3f));
		Assert.Equal ("Gameplay1", PlayerLoop.Run (0.2f));
		Level ("ChekMode", 1, "LeveNo", 1).OnRestart1 ();
		Assert.Equal ("Gameplay1", PlayerLoop.Run (0));
	}

	[Fact]
	public void HomeSilencesTheSirenAndLoadsTheMainMenuAfter4Seconds () {
		Level ("PoliceMode", 2, "LeveNo1", 1);
		game.OnHome ();
		// Volume 0 silences the siren at once, and MainMenu loads between 3.9 and 4.1 s.
		Assert.Equal (0, SoundManager.Instance._policeaudiosource.volume);
		Assert.Null (PlayerLoop.Run (3.9f));
		Assert.Equal ("MainMenu", PlayerLoop.Run (0.2f));
	}

	[Theory]
	[InlineData ("OnNext", "ChekMode", 1, "LeveNo", 3, 4, "Levelselection")]
	[InlineData ("OnNextpolice", "PoliceMode", 2, "LeveNo1", 3, 4, "LevelSelection1")]
	[InlineData ("OnNextfree", "FreeMode", 3, "LeveNo2", 3, 4, "LevelSelection2")]
	[InlineData ("OnNext", "ChekMode", 1, "LeveNo", 10, 10, "Levelselection")]
	public void NextLevelMovesTheModesLevelOnUpTo10 (string button, string mode, int value, string key, int level, int next, string scene) {
		Level (mode, value, key, level);
		// Calling the button by name lets one test cover each mode's next method, scene and level
		// key; level 10 stays at 10.
		typeof (Gameplay).GetMethod (button).Invoke (game, null);
		Assert.Equal (scene, PlayerLoop.Run (0.4f));
		Assert.Equal (next, PlayerPrefs.GetInt (key));
	}

	[Theory]
	[InlineData (4, 4, 5)]
	[InlineData (2, 4, 4)]
	[InlineData (10, 10, 10)]
	public void CheckModeFinishUnlocksTheNextLevelAndShowsTheDialogs (int level, int unlocked, int after) {
		PlayerPrefs.SetInt ("UnlockLevels", unlocked);
		// UnlockLevels rises only when the finished level equals it: (4, 4) gives 5, (2, 4) keeps
		// 4, and 10 stays 10.
		Level ("ChekMode", 1, "LeveNo", level).setCount ("Finish1");
		Assert.False (game.canvass.activeSelf);
		OnAt (5, game.completeloading);
		Assert.Equal (after, PlayerPrefs.GetInt ("UnlockLevels"));
		OnAt (7, game.rankingdlg, game.levelcomplete);
	}

	[Fact]
	public void PoliceModeFinishHidesTheCarsAndUnlocks () {
		PlayerPrefs.SetInt ("UnlockLevels1", 2);
		Level ("PoliceMode", 2, "LeveNo1", 2).setCount ("Player");
		// By 1.6 s, _vehicles2[3] and police car 0 are hidden and UnlockLevels1 has gone from 2 to
		// 3.
		Wait (1.6f);
		Active (false, game._vehicles2 [3], game._policecars [0]);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockLevels1"));
		OnAt (4.5f, game.levelcomplete2);
	}

	[Fact]
	public void FreeModeFinishUnlocksAndShowsItsDialog () {
		PlayerPrefs.SetInt ("UnlockLevels2", 1);
		Level ("FreeMode", 3, "LeveNo2", 1).setCount4 ("Player");
		OnAt (4.5f, game.levelcomplete3);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockLevels2"));
	}

	[Fact]
	public void PoliceCatchingThePlayerShowsThePoliceActionThenFails () {
		// Being caught shows _policaction and turns the main camera off at once; the camera
		// returns at 10.5 s with _policaction hidden, and levelfaild2 follows at 12.5 s.
		Level ("PoliceMode", 2, "LeveNo1", 1).setCount1 ("Player");
		Active (true, game._policaction);
		Active (false, game.maincamera);
		OnAt (10.5f, game.maincamera);
		Active (false, game._policaction);
		OnAt (12.5f, game.levelfaild2);
	}

	[Fact]
	public void PoliceModeFinish1Fails () {
		Level ("PoliceMode", 2, "LeveNo1", 1).setCount1 ("Finish1");
		OnAt (1.5f, game.rankingdlg);
		OnAt (2.5f, game.levelfailddlg);
	}

	[Fact]
	public void FreeModePlayerFailsAfter2Seconds () {
		Level ("FreeMode", 3, "LeveNo2", 1).setCount2 ("Player");
		OnAt (2, game.levelfailddlg);
	}

	[Theory]
	[InlineData ("Finish1", 3.5f)]
	[InlineData ("Finish", 3)]
	public void FreeModeFinishFails (string tag, float seconds) {
		// Both finish tags fail free mode with the ranking and check-fail dialogs: Finish1 at 3.5
		// s, Finish at 3 s.
		Level ("FreeMode", 3, "LeveNo2", 1).setCount2 (tag);
		OnAt (seconds, game.rankingdlg, game.checkfailddlg);
	}

	[Theory]
	[InlineData ("Player", 2)]
	[InlineData ("Finish1", 3.5f)]
	public void StuntFails (string tag, float seconds) {
		Level ("FreeMode", 3, "LeveNo2", 1).setCount3 (tag);
		OnAt (seconds, game.firstfaildlevel);
		Active (true, game.rankingdlg);
	}

	[Fact]
	public void CamchangeSwapsTheMainCameraForTheCarsHoodCamera () {
		// With vehicle 2, only _hoodcam[2] turns on; a second call brings back the main camera.
		Level ("ChekMode", 1, "LeveNo", 1).camchange ();
		Active (true, game._hoodcam [2]);
		Active (false, game.maincamera, game._hoodcam [1], game._hoodcam [3]);
		game.camchange ();
		Active (true, game.maincamera);
		Active (false, game._hoodcam [2]);
	}

	[Fact]
	public void SteeringStartsOffAndTheWheelToggles () {
		// RCC_Settings.instance is static and PlayerLoop.Reset leaves it alone, so both flags are
		// set here to show that the scene's start clears them.
		RCC_Settings.instance.useSteeringWheelForSteering = true;
		RCC_Settings.instance.useAccelerometerForSteering = true;
		Level ("ChekMode", 1, "LeveNo", 1);
		Assert.False (RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
		game.steercotntorls ();
		Assert.True (RCC_Settings.instance.useSteeringWheelForSteering);
		game.steercotntorls ();
		Assert.False (RCC_Settings.instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void ExitQuits () {
		Level ("ChekMode", 1, "LeveNo", 1).OnExit ();
		Assert.True (PlayerLoop.quit && Printed ("quit"));
	}

	[Fact]
	public void TheAdButtonRequestsAnAd () {
		Level ("ChekMode", 1, "LeveNo", 1).showADS ();
		Assert.True (Printed ("ad _CHAPING 3 游戏界面方向盘按钮点击事件"));
	}

	[Fact]
	public void RateUsAndOtherGamesOpenTheirStorePages () {
		// Each store button prints its url line; later hides the rate-us dialog after it has been
		// shown by hand.
		Level ("ChekMode", 1, "LeveNo", 1).OnRateUs ();
		game.Fotbal ();
		game.Parkin ();
		game.Rick ();
		Assert.True (Printed ("url https://play.google.com/store/apps/details?id=com.dordavia.monster.truck.game.free"));
		Assert.True (Printed ("url https://play.google.com/store/apps/details?id=com.dortania.football.league.games.free"));
		Assert.True (Printed ("url https://play.google.com/store/apps/details?id=com.dordavia.carparking.games.driving.free"));
		Assert.True (Printed ("url https://play.google.com/store/apps/details?id=com.dordavia.tuktuk.game.offroadrickshaw"));
		game.rateusdlg.SetActive (true);
		game.later ();
		Active (false, game.rateusdlg);
	}
}

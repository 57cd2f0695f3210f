/*
 * Tests drive the level-selection screen through the engine test harness. Each test stores an
 * unlock count in PlayerPrefs, builds the scene and runs one zero-length frame. It then calls a
 * button handler and checks lock markers, tile colours, saved prefs and the scene the player loop
 * reports as loaded. Show must run before Locked or Colour, because both read the selection it
 * stores.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : EngineTest {
	LevelSelection selection;

	LevelSelection Show (int unlocked) {
		PlayerPrefs.SetInt ("UnlockLevels", unlocked);
		selection = Scenes.Levelselection ();
		PlayerLoop.Run (0);
		return selection;
	}
	/// <summary>
	/// Level n is child n-1 of the level grid, and an active first child on it marks the level
	/// locked.
	/// </summary>
	bool Locked (int level) {
		return selection.Levels.transform.GetChild (level - 1).GetChild (0).gameObject.activeSelf;
	}
	Color Colour (int level) {
		return selection.Levels.transform.GetChild (level - 1).GetComponent<Image> ().color;
	}

	[Fact]
	public void StartUnlocksLevels2ToUnlockLevelsAndShowsTheCoins () {
		PlayerPrefs.SetInt ("coins", 250);
		Show (3);
		Assert.False (Locked (2) || Locked (3));
		Assert.True (Locked (4));
		Assert.Equal ("250", selection.totalcoins.text);
	}

	[Fact]
	public void AFirstRunStoresLevel1AsUnlockedAndLocksTheRest () {
		// A stored count of 0 is treated as a first run, so the screen writes 1 back.
		Show (0);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockLevels"));
		Assert.True (Locked (2));
	}

	[Fact]
	public void ChoosingAnUnlockedLevelHighlightsItAndLoadsGameplayAfter4Seconds () {
		Show (3).OnLevelSelect (2);
		Assert.True (Printed ("ad _CHAPING 3 选择关卡按钮点击事件"));
		Assert.Equal (Color.gray, Colour (2));
		Assert.Equal (2, PlayerPrefs.GetInt ("LeveNo"));
		Assert.True (selection.Loading.activeSelf);
		// Picking a second level moves the gray highlight and returns the first tile to white.
		selection.OnLevelSelect (3);
		Assert.Equal (Color.white, Colour (2));
		Assert.Equal (Color.gray, Colour (3));
		// Run returns null until a scene loads; 3.9 seconds is under the 4-second delay and 0.2
		// more crosses it.
		Assert.Null (PlayerLoop.Run (3.9f));
		Assert.True (selection.dummyloading.activeSelf);
		Assert.Equal ("Gameplay1", PlayerLoop.Run (0.2f));
		Assert.Equal (3, PlayerPrefs.GetInt ("LeveNo"));
	}

	[Fact]
	public void ChoosingALockedLevelDoesNothing () {
		Show (3).OnLevelSelect (4);
		Assert.Equal (Color.white, Colour (4));
		// LeveNo reads as the default 0 because a locked choice saves nothing.
		Assert.Equal (0, PlayerPrefs.GetInt ("LeveNo"));
		Assert.Null (PlayerLoop.Run (5));
	}

	[Fact]
	public void BackLoadsGunSelectionAfter4Seconds () {
		Show (1).OnBack ();
		Assert.True (selection.Loading.activeSelf);
		Assert.Null (PlayerLoop.Run (3.9f));
		Assert.Equal ("GunSelection", PlayerLoop.Run (0.2f));
	}

	[Fact]
	public void MoreAppsOpensTheStorePage () {
		Show (1).OnMoreApps ();
		Assert.True (Printed ("url https://play.google.com/store/apps/developer?id=Example+Studio"));
	}
}

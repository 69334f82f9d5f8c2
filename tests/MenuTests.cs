/*
 * Drives Unity scenes through the GameTest harness: each test loads a scene, advances simulated
 * time with Program.Play, feeds input through Input or Click, then checks the loaded level name,
 * PlayerPrefs, shown objects, call counters and Debug.printed. Counters are read before acting, so
 * assertions compare deltas rather than absolute totals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashAsksForItsAdThenLoadsTheMainMenu()
	{
		int ads = AddsCalling.calls;
		Load("Splash");
		// Playing 2.4 s and then 0.2 s pins the switch to MainMenu between 2.4 and 2.6 s after
		// loading.
		Program.Play(2.4f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Program.Play(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(ads + 1, AddsCalling.calls);
	}

	[Fact]
	public void PlayShowsTheAdsObjectTheFirstTimeAndAnInterstitialAfter()
	{
		int ads = AdMediator.calls;
		Load("MainMenu");
		Find<Level_Manager>().Play();
		Assert.True(Shown("ads") && Shown("loading"));
		// The first Play sets ACU to 1 without calling AdMediator, so the second Play takes the
		// interstitial path and adds exactly one call.
		Assert.Equal(1, PlayerPrefs.GetInt("ACU"));
		Assert.Equal(ads, AdMediator.calls);
		Program.Play(Engine.step);
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Load("MainMenu");
		Find<Level_Manager>().Play();
		Assert.False(Shown("ads"));
		Assert.True(Shown("loading"));
		Assert.Equal(ads + 1, AdMediator.calls);
	}

	[Fact]
	public void EscapeOpensTheExitDialogAndItsButtonsCloseItOrQuit()
	{
		Load("MainMenu");
		Level_Manager menu = Find<Level_Manager>();
		Input.held.Add(KeyCode.Escape);
		Program.Play(Engine.step);
		Assert.True(Shown("exit_dialoude"));
		Input.held.Clear();
		menu.Main_no();
		Assert.False(Shown("exit_dialoude"));
		menu.Main_Yes();
		menu.More_Games();
		// TakeLast(3) checks order: Main_Yes prints two lines, then More_Games prints one.
		Assert.Equal(new[] { "Quit", "Application.Quit", "OpenURL https://play.google.com/store/apps/developer?id=Sample+Games" }, Debug.printed.TakeLast(3));
	}

	[Fact]
	public void AFirstRunUnlocksLevelOneAndAClickLoadsIt()
	{
		Load("Level Selection");
		LevelSelection picker = Find<LevelSelection>();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		// With UnlockedLevel at 1, the first level's child 0 is inactive and the second's is
		// active.
		Assert.Equal(new[] { false, true }, picker.Levels.Take(2).Select(l => l.transform.GetChild(0).gameObject.activeSelf));
		Click(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.True(Shown("loading"));
		// The 0.9 s and 0.2 s steps place Level1's load between 0.9 and 1.1 s.
		Program.Play(0.9f);
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Program.Play(0.2f);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedLevelIsStoredButNotLoadedAndNextShowsTheLockDialog()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		Load("Level Selection");
		LevelSelection picker = Find<LevelSelection>();
		Assert.Equal(new[] { false, false, false, true }, picker.Levels.Take(4).Select(l => l.transform.GetChild(0).gameObject.activeSelf));
		Click(12, 0);
		// Level 5 is stored even though only three levels are unlocked.
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Click(5, -5);
		Assert.True(Shown("lockDialog"));
		Program.Play(2);
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Input.mousePosition = new Vector3(0, 5, 0);
		Input.released = true;
		// One step with a release at (0, 5) is enough to hide the dialog.
		Program.Play(Engine.step);
		Assert.False(Shown("lockDialog"));
	}

	[Fact]
	public void NextLoadsTheChosenLevelAndBackAndEscapeLeave()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		Load("Level Selection");
		Click(6, 0);
		Click(5, -5);
		Program.Play(0.5f);
		Assert.Equal("Level3", Application.loadedLevelName);
		Load("Level Selection");
		Click(-5, -5);
		Program.Play(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("Level Selection");
		Input.held.Add(KeyCode.Escape);
		Program.Play(Engine.step);
		Assert.Equal("SelectVehicle", Application.loadedLevelName);
	}

	[Fact]
	public void TheStripScrollsByXaxisWithinItsBounds()
	{
		Load("Level Selection");
		Transform strip = Find<LevelSelection>().levels;
		PlayerPrefs.SetFloat("xaxis", -1);
		Program.Play(0.5f);
		// At 40 units per second, 0.5 s gives -20. After 2 s the strip would reach -80, but it
		// stops at -58.51. Reversing for 2 s would reach 21.49, but it stops at 0.
		Assert.Equal(-20, strip.localPosition.x, 3);
		Program.Play(1.5f);
		Assert.Equal(-58.51f, strip.localPosition.x, 3);
		PlayerPrefs.SetFloat("xaxis", 1);
		Program.Play(2);
		Assert.Equal(0, strip.localPosition.x, 3);
	}
}

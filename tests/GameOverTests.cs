/*
 * Checks the GameOver scene, which is seeded through PlayerPrefs keys. Each case sets the keys,
 * loads the scene for one frame, then reads the panels, the saved prefs, the ad count or the scene
 * that the buttons load.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	/// <summary>
	/// The prefs are written before Load so that the scene's scripts find them when they start on
	/// the first frame. When next is not given it is 0.
	/// </summary>
	static void GameOver(int cond, int level, int unlocked, int next = 0)
	{
		PlayerPrefs.SetInt("cond", cond);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		PlayerPrefs.SetInt("next", next);
		Load("GameOver");
	}

	[Fact]
	public void ClearingTheNewestLevelUnlocksTheNextAndShowsTheEarnings()
	{
		int ads = AdMediator.calls;
		PlayerPrefs.SetInt("earn", 50);
		PlayerPrefs.SetInt("waqt", 12);
		// A clear (cond 2) of level 3 while 3 is the highest unlocked level expects UnlockedLevel
		// to go to 4. It also expects one more interstitial and the saved earn and waqt shown as
		// "50" and "12 Sec".
		GameOver(2, 3, 3);
		Assert.Equal(ads + 1, AdMediator.calls);
		Assert.True(Shown("levelCleared") && Shown("Next"));
		Assert.False(Shown("timesup"));
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		Earning_Time earning = Find<Earning_Time>();
		Assert.Equal("50", earning.earn.text);
		Assert.Equal("12 Sec", earning.time.text);
	}

	[Fact]
	public void OnlyTheNewestLevelBelowTwentyUnlocksAndTheLastHidesNext()
	{
		// Clearing level 2 while 3 is unlocked leaves 3 unlocked. Level 20 stays at 20 and hides
		// Next. A next flag of 1 also hides Next and is reset to 0. Time's up (cond 1) shows
		// timesup and unlocks nothing.
		GameOver(2, 2, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		GameOver(2, 20, 20);
		Assert.Equal(20, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.False(Shown("Next"));
		GameOver(2, 5, 9, 1);
		Assert.False(Shown("Next"));
		Assert.Equal(0, PlayerPrefs.GetInt("next"));
		GameOver(1, 3, 3);
		Assert.True(Shown("timesup"));
		Assert.False(Shown("levelCleared"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	[Fact]
	public void TheButtonsLoadTheNextLevelTheSameLevelOrTheMenu()
	{
		GameOver(2, 3, 3);
		Find<Level_Manager>().Next();
		Assert.True(Shown("loading"));
		// The buttons only ask for a load, and that load takes effect at the end of the next
		// frame, so one step is enough.
		Program.Play(Engine.step);
		Assert.Equal("Level4", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		GameOver(1, 6, 6);
		Find<Level_Manager>().Restart_GameOver();
		Program.Play(Engine.step);
		Assert.Equal("Level6", Application.loadedLevelName);
		GameOver(1, 6, 6);
		Find<Level_Manager>().Menu();
		Program.Play(Engine.step);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheExamplePlaysAWholeRunFromTheSplashToLevelTwo()
	{
		Program.Main();
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Contains("-- Panel shown: level cleared", Debug.printed);
		Assert.Contains(Debug.printed, line => line.StartsWith("-- Earned 50 in "));
	}
}

/*
 * Drives the level grid with SceneTest's Run commands and reads its state back from named buttons,
 * rating sprites, tabs and labels. Button finds a level's button by its "Button-" name, and Stars
 * counts that button's active rating sprites. Locks, ratings and the best streak are written
 * through C_HUDLevels and read again after Restart. This way one test covers both the seeded
 * defaults and values that outlive a second start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GridTests : SceneTest
{
	static LevelButton Button(int level) { return Find<LevelButton>("Button-" + level); }

	static int Stars(int level) { return Button(level).levelRateSprites.Count(s => s.activeSelf); }

	[Fact]
	public void GridSeedsDefaultsOnceAndOpensFirstTab()
	{
		Start();
		Run("wait 0.1");
		Assert.False(Button(0).lockSprite.activeSelf);
		Assert.True(Button(5).lockSprite.activeSelf);
		// On a first start level 5 is still locked yet shows three stars, so the seeded ratings do
		// not depend on the lock.
		Assert.Equal(3, Stars(5));
		Assert.True(Object("Tab0").activeSelf && !Object("Tab1").activeSelf);
		// Only the first tab's object is active, but the second tab's toggle stays enabled, so it
		// can still be clicked.
		Assert.True(Find<UIToggle>("Tab1").enabled);

		// Level 2 is unlocked and rated 1 and the streak set to 5 before Restart, so the checks
		// below fail if the second start seeds the defaults again over them.
		Run("C_HUDLevels SetGameLevelUnLocked 2", "C_HUDLevels SetGameLevelRating 2 1", "C_HUDLevels SetGameBestStreak 5");
		Restart();
		Run("wait 0.1");
		Assert.False(Button(2).lockSprite.activeSelf);
		Assert.Equal(1, Stars(2));
		Assert.Equal("5", Find<UILabel>("BestStreakDigit").text);
	}

	[Fact]
	public void GroupStatesFollowStoredLocksAndRatings()
	{
		Start();
		Run("wait 0.1", "C_HUDLevels SetGameLevelUnLocked 1", "C_HUDLevels SetGameLevelRating 1 2", "C_HUDLevels SetLevelGroupLockState", "C_HUDLevels SetLevelGroupRateState");
		Assert.False(Button(1).lockSprite.activeSelf);
		Assert.Equal(2, Stars(1));
		// Level 0 keeps its three stars, so refreshing the group rate state leaves the other
		// levels' stored ratings alone.
		Assert.Equal(3, Stars(0));
	}

	[Fact]
	public void LockedLevelOnlyPlaysLockedSoundUntilUnlocked()
	{
		Start();
		// Level 1 is locked here, so the click plays only the locked clip and prints no "[load]"
		// line.
		string played = Run("wait 0.1", "Button-1 OnClickedLevelButton");
		Assert.Contains("A_CLIPLevelLocked plays", played);
		Assert.DoesNotContain("[load]", played);

		Run("C_HUDLevels SetGameLevelUnLocked 1", "wait 0.2");
		played = Run("Button-1 OnClickedLevelButton", "wait 0.2");
		Assert.Contains("A_CLIPButton plays", played);
		// Button-1 stands for game level 2: the click sets GameLevel to 2, loads scene 2 and shows
		// "2" in LevelDigits.
		Assert.Equal(2, GameManager.I.GameLevel);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("2", Find<UILabel>("LevelDigits").text);
		string shown = Run("show");
		foreach (string panel in new[] { "C_HUDCountDown", "C_HUDShowLevel", "C_HUDShowBestStreak", "C_HUDVolumeOnOff" })
		{
			Assert.Contains("panel " + panel, shown);
		}
		Assert.DoesNotContain("C_HUDTitleLogo", shown);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneEachReplayed()
	{
		Start();
		Run("wait 0.1", "Button-0 OnClickedLevelButton");
		string[] names = { "Number3", "Number2", "Number1" };
		// One digit shows each second, in the order 3, 2, 1, as the only active one, and replays
		// the countdown clip. Each is caught early in its animation, with alpha under 0.1 and
		// scale above 1.9.
		for (int i = 0; i < 3; i++)
		{
			string played = Run(i == 0 ? "wait 1.02" : "wait 1");
			Assert.Contains("A_CLIPCountDown plays", played);
			Assert.Equal(new[] { names[i] }, names.Where(n => Object(n).activeSelf));
			Assert.True(Find<UIWidget>(names[i]).alpha < 0.1f);
			Assert.True(Find<Transform>(names[i]).localScale.x > 1.9f);
		}
	}

	[Fact]
	public void BestStreakPulseEndsAtRestingScale()
	{
		Start();
		Transform panel = Find<Transform>("C_HUDShowBestStreak");
		string played = Run("C_HUDShowBestStreak TriggerButtonAnimation", "C_HUDShowLevel SetGameLevel 5", "C_HUDMessages SetMessageText Hello");
		Assert.Contains("A_CLIPBestLevel plays", played);
		Assert.True(Find<Animation>("C_HUDShowBestStreak").isPlaying);
		// The scale is forced to one while the pulse plays. Assert.Equal on Vector3 uses the
		// stub's exact Equals, not its tolerant ==, so the panel must end at exactly (0.8, 1, 1).
		panel.localScale = Vector3.one;
		Run("wait 0.6");
		Assert.Equal(new Vector3(0.8f, 1, 1), panel.localScale);
		Assert.Equal("5", Find<UILabel>("LevelDigits").text);
		Assert.Equal("Hello", Find<UILabel>("MessageText").text);
	}
}

/*
 * Covers the menu scene: saved progress across restarts, the full-unlock and partner-bonus rules,
 * lock signs, the character carousel and the level select. GM reads GameManager.I anew on each
 * use, so it sees whichever instance the last Restart left. Most steps are Run commands made of an
 * object name, a method and its arguments. Some tests call GameManager directly to set stored
 * ownership before a Restart.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static GameManager GM { get { return GameManager.I; } }

	[Fact]
	public void SecondStartKeepsSavedProgressAndStoresNoNegativeAmount()
	{
		Start();
		Run("UIRoot SaveCurrencyAmount 40", "UIRoot SavePowerupLevel 1 3");
		GM.SaveCharacterOwned(1);
		Restart();
		Assert.Equal(40, GM.GetCurrencyAmount());
		Assert.Equal(3, GM.GetPowerupLevel(1));
		Assert.True(GM.GetCharacterOwned(1));
		// The 40 saved earlier becomes 0, so a negative amount is stored as zero rather than
		// refused or subtracted.
		Run("UIRoot SaveCurrencyAmount -5");
		Assert.Equal(0, GM.GetCurrencyAmount());
	}

	[Fact]
	public void FullUnlockRewritesOwnershipEachStartButTheStartRefusesIt()
	{
		Start();
		// Through Run the start prints a line containing "refused" and the game stays locked,
		// while the direct GameManager call below does unlock it.
		Assert.Contains("refused", Run("UIRoot SaveGameUnlockedOwned"));
		Assert.False(GM.GetGameUnlocked());
		GM.SaveGameUnlockedOwned();
		// Character 2 and level 4 are cleared by hand after the unlock. Both are owned again after
		// Restart and their lock signs are hidden, so each start rewrites ownership for an
		// unlocked game.
		PlayerPrefsX.SetBool("characterowned2", false);
		PlayerPrefsX.SetBool("levelowned4", false);
		Restart();
		Assert.True(GM.GetCharacterOwned(2) && GM.GetLevelOwned(4));
		Assert.False(Object("Level4Lock").activeSelf || Object("Lock2").activeSelf);
	}

	[Fact]
	public void PartnerBonusIsGivenOnceAndOnlyForThePartnerHost()
	{
		// The partner host appears here only in the query of another host, so no bonus is given.
		// The two restarts with the partner host then give 2500 once, not 5000.
		System.Environment.SetEnvironmentVariable("ABSOLUTE_URL", "http://other.example/?www.playsite");
		Start();
		Assert.Equal(0, GM.GetCurrencyAmount());
		System.Environment.SetEnvironmentVariable("ABSOLUTE_URL", "http://www.playsite.example/play");
		Restart();
		Restart();
		Assert.Equal(2500, GM.GetCurrencyAmount());
	}

	[Fact]
	public void MenuStartHidesTheLocksOfOwnedLevelsAndCharacters()
	{
		Start();
		// On a first start level 3 and character 2 are locked. Once they are saved as owned, the
		// restart hides only their signs, while level 4 and character 1 stay locked.
		Assert.True(Object("Level3Lock").activeSelf && Object("Lock2").activeSelf);
		GM.SaveLevelOwned(3);
		GM.SaveCharacterOwned(2);
		Restart();
		Assert.False(Object("Level3Lock").activeSelf || Object("Lock2").activeSelf);
		Assert.True(Object("Level4Lock").activeSelf && Object("Lock1").activeSelf);
	}

	[Fact]
	public void StartButtonGivesWayToCharacterSelect()
	{
		Start();
		string shown = Run("C_HUDStart DisplayCharacterSelect", "wait 0.2", "show");
		Assert.Contains("panel C_HUDCharacterSelect", shown);
		Assert.DoesNotContain("C_HUDStart", shown);
		Assert.True(Object("Critters").activeSelf);
	}

	[Fact]
	public void CarouselChoosesOwnedFrontCharacterOnly()
	{
		Start();
		// Critters is moved up to y = 2. A forward.y of 0, to three places, then shows that the
		// front character still faces level.
		Find<Transform>("Critters").position = new Vector3(0, 2, 0);
		Run("C_HUDStart DisplayCharacterSelect", "wait 0.1", "Critters InitCharacterMoveNext", "wait 1");
		Assert.Equal(0, Find<Transform>("Critter0").forward.y, 3);
		Run("Critters InitCharacterMoveNext");
		string talk = Run("wait 3");
		Assert.Equal(0, Find<Transform>("Critter3").forward.y, 3);
		// These checks use the stub's == on Vector3, which allows a difference under 1e-5, so
		// small drift from the move does not fail them.
		Assert.True(Find<Transform>("Critter3").position == Find<Transform>("Slot0").position);
		Assert.True(Find<Transform>("Critter0").position == Find<Transform>("Slot1").position);
		// Two moves bring Critter3 to the front and Critter0 to the next slot. Character 3 is
		// owned, so it becomes the chosen character and plays its "H" clip with no lock signs.
		Assert.Equal(3, GM.CharacterID);
		Assert.Contains("Critter3 plays H", talk);
		Assert.False(Object("Lock3").activeSelf || Object("CharacterLocked").activeSelf);

		// A third move brings Critter2 to the front. It is not owned on a first start, so
		// CharacterID stays 3 and both lock signs show.
		Run("wait 2", "Critters InitCharacterMoveNext", "wait 4");
		Assert.True(Find<Transform>("Critter2").position == Find<Transform>("Slot0").position);
		Assert.Equal(3, GM.CharacterID);
		Assert.True(Object("Lock2").activeSelf && Object("CharacterLocked").activeSelf);
	}

	[Fact]
	public void ConfirmingCharacterPlaysItsSelectionThenShowsLevelSelect()
	{
		Start();
		string played = Run("C_HUDStart DisplayCharacterSelect", "wait 0.1", "C_HUDCharacterSelect DisplayLevelSelect", "wait 1.9");
		Assert.Contains("Critter0 plays Select0", played);
		// After 1.9 s the selection clip has given way to the "Success" animation and Critters is
		// still shown. After 0.3 s more Critters and the sign are hidden and the level select
		// replaces the character select.
		Assert.Equal("Success", Find<Animation>("Critter0").Current);
		Assert.True(Object("Critters").activeSelf);
		string shown = Run("wait 0.3", "show");
		Assert.False(Object("Critters").activeSelf || Object("IslandSign").activeSelf);
		Assert.Contains("panel C_HUDLevelSelect", shown);
		Assert.DoesNotContain("C_HUDCharacterSelect", shown);
	}

	[Fact]
	public void LockedLevelStaysUnselectedUntilOwned()
	{
		Start();
		Transform border = Find<Transform>("LevelBorder");
		Run("C_HUDLevelSelect SelectLevelTwo", "C_HUDLevelSelect SelectLevelThree");
		// Level three is not owned, so choosing it after level two keeps GameLevel at 2 and the
		// border at level two's place (120, -10), and shows LevelLocked. Once owned, the border
		// moves to (-120, -180).
		Assert.Equal(2, GM.GetGameLevel());
		Assert.Equal(new Vector3(120, -10, 0), border.localPosition);
		Assert.True(Object("LevelLocked").activeSelf);
		GM.SaveLevelOwned(3);
		Run("C_HUDLevelSelect SelectLevelThree");
		Assert.Equal(3, GM.GetGameLevel());
		Assert.Equal(new Vector3(-120, -180, 0), border.localPosition);
		Assert.False(Object("LevelLocked").activeSelf);
		Assert.Contains("panel C_HUDCharacterSelect", Run("C_HUDLevelSelect DisplayCharacterSelect", "wait 0.2", "show"));
	}

	[Fact]
	public void PlaySelectedLevelLoadsItsSceneTwoSecondsLater()
	{
		Start();
		// Levels map to scenes out of order: 1 to Scene_1, 2 to Scene_4, 3 to Scene_2, 4 to
		// Scene_3. The checks at 1.9 s and 2.1 s put the load delay between those two times.
		string[] scenes = { "Scene_1", "Scene_4", "Scene_2", "Scene_3" };
		for (int level = 1; level <= 4; level++)
		{
			GM.SetGameLevel(level);
			Run("C_HUDLevelSelect PlaySelectedLevel", "wait 1.9");
			Assert.NotEqual(scenes[level - 1], Application.loadedLevelName);
			Run("wait 0.2");
			Assert.Equal(scenes[level - 1], Application.loadedLevelName);
		}
	}
}

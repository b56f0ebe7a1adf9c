/*
 * Exercises the HUD panels, each a named container that fades in and out. Visible runs "wait 0.2"
 * and then "show", whose text holds one "panel" line per container on screen. Menu buttons swap
 * the main menu for their panel, and each close command swaps back. Link clicks print "[url]"
 * lines that the tests match. The last tests drive PanelTween's fades and UIManager's go-back
 * groups directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PanelTests : SceneTest
{
	static string Visible() { return Run("wait 0.2", "show"); }

	[Fact]
	public void PlayFadesToTheGameAndLaunchesTheRun()
	{
		Start();
		Run("C_HUDMainMenu SetAlpha 1");
		Assert.Contains("A_CLIPButton plays", Run("C_HUDMainMenu OnPressPlay"));
		string shown = Visible();
		Assert.Contains("panel C_HUDGame", shown);
		Assert.DoesNotContain("C_HUDMainMenu", shown);
		// Pressing play must also leave the Player's game unpaused.
		Assert.False(Find<InGameScriptCS>("Player").isGamePaused());
	}

	[Theory]
	[InlineData("OnPressInfo", "C_HUDInstructions OnCloseInstructions")]
	[InlineData("OnOpenInstructions", "C_HUDInstructions OnCloseInstructions")]
	[InlineData("OnPressTutorial", "C_HUDTutorial OnClose")]
	[InlineData("OnOpenShop", "C_HUDShopMain OnCloseShopMain")]
	[InlineData("OnOpenSettings", "C_HUDSettings OnCloseSettings")]
	[InlineData("OnOpenAchievements", "C_HUDAchievements OnCloseAchievements")]
	[InlineData("OnOpenMissions", "C_HUDMissions OnCloseMissions")]
	public void MenuButtonSwapsForItsPanelAndCloseComesBack(string open, string close)
	{
		Start();
		Run("C_HUDMainMenu SetAlpha 1", "C_HUDMainMenu " + open);
		// The panel name is the first word of the close command, so "C_HUDTutorial OnClose" gives
		// "C_HUDTutorial".
		string panel = close.Split(' ')[0];
		string shown = Visible();
		Assert.Contains("panel " + panel, shown);
		Assert.DoesNotContain("C_HUDMainMenu", shown);
		Run(close);
		shown = Visible();
		Assert.Contains("panel C_HUDMainMenu", shown);
		Assert.DoesNotContain(panel, shown);
	}

	[Fact]
	public void InstructionsLeadToTheGameAndOpenOnlyMoreGames()
	{
		Start();
		string said = Run("C_HUDInstructions SetAlpha 1", "C_HUDInstructions DisplayGameHUD", "C_HUDInstructions ClickedMoreGames", "C_HUDInstructions ClickedRateUs");
		// Exactly one "[url]" line is printed and a warning appears, so of the two link clicks
		// only More Games opens an address.
		Assert.Single(said.Split('\n'), l => l.StartsWith("[url]"));
		Assert.Contains("Warning:", said);
		string shown = Visible();
		Assert.Contains("panel C_HUDGame", shown);
		Assert.DoesNotContain("C_HUDInstructions", shown);
	}

	[Fact]
	public void TutorialLineHidesAfterTwoSecondsAndHandReplays()
	{
		Start();
		TweenPosition hand = Find<TweenPosition>("Hand");
		// The hand starts 100 units down. The line is still shown at 1.9 s and hidden by 2.02 s,
		// and by then the hand's tween is enabled again and has moved it back above y = -10.
		hand.transform.localPosition = new Vector3(0, -100, 0);
		Run("C_HUDTutorial OnLineDisplay", "wait 1.9");
		Assert.True(Object("Line").activeSelf);
		Run("wait 0.12");
		Assert.False(Object("Line").activeSelf);
		Assert.True(hand.enabled && hand.transform.localPosition.y > -10);
	}

	[Fact]
	public void PauseGoesHomeAndGameOverReloadsTheLevel()
	{
		Start();
		Run("C_HUDGame SetAlpha 1", "C_HUDPauseMenu SetAlpha 1", "C_HUDPauseMenu DisplayHome");
		// Going home loads scene 0 and leaves only the main menu shown. Closing game over hides
		// that panel within 1.9 s and loads Scene_1 between 1.9 s and 2.1 s.
		Assert.Equal(0, Application.loadedLevel);
		string shown = Visible();
		Assert.Contains("panel C_HUDMainMenu", shown);
		Assert.DoesNotContain("C_HUDGame", shown);

		Run("C_HUDGameOver SetAlpha 1", "C_HUDGameOver OnCloseGameOver", "wait 1.9");
		Assert.DoesNotContain("C_HUDGameOver", Run("show"));
		Run("wait 0.2");
		Assert.Equal("Scene_1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("ClickedMoreGames", "http://www.examplestudio.example")]
	[InlineData("ClickedRateUs", "https://play.google.com/store/apps/details?id=")]
	[InlineData("OnClickedClose", null)]
	public void RateUsOpensItsAddressAndGivesWayToTheGrid(string method, string url)
	{
		Start();
		string said = Run("C_HUDRateUs SetAlpha 1", "C_HUDRateUs " + method);
		// OnClickedClose opens no address, so Run gives back empty text. The other two cases only
		// need their printed line to begin with the address.
		if (url == null)
			Assert.Equal("", said);
		else
			Assert.StartsWith("[url] " + url, said);
		string shown = Visible();
		Assert.Contains("panel C_HUDLevels", shown);
		Assert.DoesNotContain("C_HUDRateUs", shown);
	}

	[Fact]
	public void PartnerLinksOpenTheirFourAddresses()
	{
		Start();
		string said = Run("C_HUDWWW OnClickedLogo", "C_HUDWWW OnClickedMoreGames", "C_HUDWWW OnClickedPreLoader", "C_HUDWWW OnClickedWebSite");
		// A partner line is split on '&' and its third part kept, so only the utm_content of each
		// link is compared. The website line has no utm_content and loses its first six
		// characters, the "[url] " prefix.
		Assert.Equal(new[] { "utm_content=Logo", "utm_content=MoreGames", "utm_content=Preloader", "http://www.gameportal.example" },
			said.Trim().Split('\n').Select(l => l.Contains("utm_content") ? l.Split('&')[2] : l.Substring(6)));
	}

	[Fact]
	public void FadesReachTheirAlphaAndCutOffFadesContinue()
	{
		Start();
		PanelTween panel = Find<PanelTween>("C_HUDShopMain");
		UIWidget widget = panel.GetComponent<UIWidget>();
		panel.SetAlpha(1);
		Assert.True(widget.enabled);
		// Fading out over 1 s leaves alpha between 0.4 and 0.6 halfway. A fade in started then
		// carries on from that alpha, rising by at most 0.2 in 0.02 s, and reaches exactly 1
		// within 0.6 s more.
		panel.FadeContainerOutWithTime(1);
		Run("wait 0.5");
		float reached = panel.Alpha;
		Assert.InRange(reached, 0.4f, 0.6f);
		panel.FadeContainerIn();
		Run("wait 0.02");
		Assert.InRange(panel.Alpha, reached, reached + 0.2f);
		Run("wait 0.6");
		Assert.Equal(1, panel.Alpha);
		Assert.True(widget.enabled);

		// The alpha stops at 0.25 to three places, and a full fade out disables the widget. After
		// 0.02 s of the out-in fade the alpha is between 0.1 and 0.3.
		Run("C_HUDShopMain FadeContainerToAlpha 0.25", "wait 0.2");
		Assert.Equal(0.25f, panel.Alpha, 3);
		Run("C_HUDShopMain FadeContainerOut", "wait 0.2");
		Assert.False(widget.enabled);
		panel.FadeContainerOutIn();
		Run("wait 0.02");
		Assert.InRange(panel.Alpha, 0.1f, 0.3f);
	}

	[Fact]
	public void GoBackShowsLatestGroupOnceAndNothingWhenEmpty()
	{
		Start();
		UIManager ui = UIManager.I;
		// With no group stored, GoBack leaves the start panel shown.
		ui.GoBack();
		Assert.Contains("panel C_HUDStart", Visible());
		ui.ContainersToGoBackToLater(C_HUDMainMenu.I.PT);
		// Two calls store two groups. The first GoBack shows the later group, shop and settings
		// together. The second shows the main menu alone, and the third finds nothing stored and
		// changes nothing.
		ui.ContainersToGoBackToLater(C_HUDShopMain.I.PT, C_HUDSettings.I.PT);
		ui.GoBack();
		string shown = Visible();
		Assert.Contains("panel C_HUDShopMain", shown);
		Assert.Contains("panel C_HUDSettings", shown);
		Assert.DoesNotContain("C_HUDStart", shown);
		ui.GoBack();
		Assert.Equal("panel C_HUDMainMenu", Visible().Trim());
		ui.GoBack();
		Assert.Equal("panel C_HUDMainMenu", Visible().Trim());
		// After every container fades out, "show" lists nothing and Visible gives empty text.
		ui.FadeOutAllContainers();
		Assert.Equal("", Visible());
	}
}

/*
 * Checks that the opening scene shows only the title and start panels.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void MenuSceneShowsTitleAndStartOnly()
	{
		Start();
		string shown = Run("wait 0.5", "show");
		Assert.Contains("panel C_HUDTitleLogo", shown);
		Assert.Contains("panel C_HUDStart", shown);
		Assert.DoesNotContain("C_HUDCharacterSelect", shown);
		Assert.DoesNotContain("C_HUDLevelSelect", shown);
		// The Critters object starts inactive.
		Assert.False(Object("Critters").activeSelf);
	}
}

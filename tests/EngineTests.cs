/*
 * Checks that a fresh GameManager reports first-run defaults after one frame: characters 0 and 3
 * and levels 1 and 2 owned, the rest locked, every powerup at level 1, currency 0.
 */
using UnityEngine;
using Xunit;

public class EngineTests : SceneTest
{
	[Fact]
	public void GameManagerStoresFirstRunDefaults()
	{
		new GameObject("Manager").AddComponent<GameManager>();
		Host.Frame();
		GameManager gm = GameManager.I;
		Assert.True(gm.GetCharacterOwned(0) && gm.GetCharacterOwned(3));
		Assert.False(gm.GetCharacterOwned(1) || gm.GetCharacterOwned(2));
		Assert.True(gm.GetLevelOwned(1) && gm.GetLevelOwned(2));
		Assert.False(gm.GetLevelOwned(3) || gm.GetLevelOwned(4));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { gm.GetPowerupLevel(0), gm.GetPowerupLevel(1), gm.GetPowerupLevel(2) });
		Assert.Equal(0, gm.GetCurrencyAmount());
	}
}

/*
 * Covers scene loading, the two preloaders, the game-control scene swaps, the jump trigger and
 * clip choice. Each test builds the scene with Start or bare objects, drives it with text
 * commands, and reads the printed "[load] scene" lines or component state. Loads counts how many
 * times a given scene was loaded in captured output.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RunnerTests : SceneTest
{
	/// <summary>
	/// The line must match exactly, so a scene whose name only begins with the asked name is not
	/// counted.
	/// </summary>
	static int Loads(string said, string scene) { return said.Split('\n').Count(l => l == "[load] scene " + scene); }

	[Fact]
	public void MobilePreloaderFillsToFullOnceThenLoads()
	{
		Start();
		UISlider bar = Find<UISlider>("ProgressBar");
		UILabel percent = Find<UILabel>("ProgressPercent");
		// At 1.9 s the bar has not moved; at 4.9 s it must be partway, strictly between empty and
		// full.
		Run("wait 1.9");
		Assert.Equal(0, bar.value);
		Run("wait 3");
		Assert.InRange(bar.value, 0.001f, 0.99f);
		// The label is the bar value times 100, rounded, plus " %"; for example 0.456 shows "46
		// %".
		Assert.Equal(Mathf.Round(bar.value * 100) + " %", percent.text);
		string said = "";
		// Steps 0.02 s at a time, up to 1000 steps (20 s), until a load is printed, and checks
		// that the bar never overshoots 1 along the way.
		for (int i = 0; i < 1000 && !said.Contains("[load]"); i++)
		{
			said += Run("wait 0.02");
			Assert.True(bar.value <= 1);
		}
		Assert.Equal("100 %", percent.text);
		// Two more seconds must not print a second load of the start scene.
		Assert.Equal(1, Loads(said + Run("wait 2"), "Scene_Start"));
	}

	[Fact]
	public void WebPreloaderShowsStreamProgressAndLoads()
	{
		GameObject go = new GameObject("PreLoader");
		PreLoader preLoader = go.AddComponent<PreLoader>();
		preLoader.progressPercent = go.AddComponent<UILabel>();
		preLoader.progressBar = go.AddComponent<UISlider>();
		// With no page address set, the web preloader is full by 0.48 s but has not loaded yet;
		// its label reads "100" with no " %".
		string said = Run("wait 0.48");
		Assert.Equal(1, preLoader.progressBar.value);
		Assert.Equal("100", preLoader.progressPercent.text);
		Assert.Equal(0, Loads(said, "Scene_Start"));
		Assert.NotEqual(0, Loads(Run("wait 0.04"), "Scene_Start"));
	}

	[Fact]
	public void SceneSwitchesLoadWhatTheyName()
	{
		GameObject go = new GameObject("Skip");
		SkipAppScene skip = go.AddComponent<SkipAppScene>();
		skip.skipScene = true;
		skip.sceneTo = "Scene_Start";
		// With skipScene set, the first 0.02 s step loads sceneTo.
		Assert.Equal(1, Loads(Run("wait 0.02"), "Scene_Start"));

		Start();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Loads(Run("LoadAppScene OnLoadLevel"), "SlotPlay"));
		LoadAppScene load = Find<LoadAppScene>("LoadAppScene");
		load.loadWithDelay = true;
		load.delayAmount = 1;
		// With a 1 s delay, nothing loads within 0.9 s and the load appears by 1.1 s.
		Assert.Equal(0, Loads(Run("LoadAppScene OnLoadLevel", "wait 0.9"), "SlotPlay"));
		Assert.Equal(1, Loads(Run("wait 0.2"), "SlotPlay"));
		Run("LoadAppScene OnQuitApplication");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void GameControlSwapsCharacterAndLevelScenes()
	{
		Start();
		GameManager.I.SetCharacterID(3);
		Run("GameControl SwapOutCharacters");
		Assert.Equal(3, Find<ControllerScriptCS>("Player").characterID);
		string[] scenes = { "Scene_1", "Scene_2", "Scene_3" };
		// Levels 1 to 3 load Scene_1 to Scene_3 in turn; level 4 prints nothing.
		for (int level = 1; level <= 4; level++)
		{
			GameManager.I.SetGameLevel(level);
			Assert.Equal(level < 4 ? "[load] scene " + scenes[level - 1] + "\n" : "", Run("GameControl SwapOutLevels"));
		}
	}

	[Fact]
	public void JumpKeyAndFrontColliderSetTheJumpFlagOnce()
	{
		Start();
		ControllerScriptCS player = Find<ControllerScriptCS>("Player");
		Assert.Contains("PlayerSounds plays Jump", Run("key J", "wait 0.02"));
		Assert.True(player.bJumpFlag);

		player.bJumpFlag = false;
		GameObject rock = new GameObject("Rock");
		rock.AddComponent<BoxCollider>();
		// A collision from an object not named PlayerFrontCollider prints nothing and leaves the
		// flag clear.
		Assert.Equal("", Run("Jump OnCollisionEnter Rock"));
		Assert.False(player.bJumpFlag);
		Assert.Contains("PlayerSounds plays Jump", Run("Jump OnCollisionEnter PlayerFrontCollider"));
		Assert.True(player.bJumpFlag);
		// The first front hit turns off Jump's collider, so a second hit prints "No collision" and
		// does not set the flag again.
		Assert.False(Find<BoxCollider>("Jump").enabled);
		player.bJumpFlag = false;
		Assert.StartsWith("No collision", Run("Jump OnCollisionEnter PlayerFrontCollider"));
		Assert.False(player.bJumpFlag);
	}

	[Fact]
	public void ClipSetsPickAndKeepClips()
	{
		Start();
		AudioClips clips = Find<AudioClips>("PlayerSounds");
		// GetClip 1 returns Jump2, while SetAudioClip 3 selects Jump2 and SetAudioClip 2 selects
		// Jump3.
		Assert.Equal("GetClip returns Jump2\n", Run("PlayerSounds GetClip 1"));
		Run("PlayerSounds SetAudioClip 3");
		Assert.Equal("Jump2", clips.sndClip.name);
		Run("PlayerSounds SetAudioClip 2");
		Assert.Equal("Jump3", clips.sndClip.name);
		for (int i = 0; i < 30; i++)
		{
			// The range 1 to 3 only ever yields Jump2 or Jump3, and GetRandomClip returns the clip
			// already held in sndClip.
			Assert.Contains(clips.GetRandomClipFromRange(1, 3).name, new[] { "Jump2", "Jump3" });
			Assert.Same(clips.GetRandomClip(), clips.sndClip);
		}

		// nextTalkTimer is private and read by reflection; it stays 0 until launchGame, then it
		// holds Time.time plus 10.
		FieldInfo timer = typeof(AudioClips).GetField("nextTalkTimer", BindingFlags.NonPublic | BindingFlags.Instance);
		Run("wait 0.1");
		Assert.Equal(0f, timer.GetValue(clips));
		Run("Player launchGame", "wait 0.02");
		Assert.Equal(Time.time + 10, (float)timer.GetValue(clips), 3);
	}
}

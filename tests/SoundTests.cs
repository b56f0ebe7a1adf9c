/*
 * Checks fades, muting and the volume toggle on the A_CLIP audio objects, reading volumes and the
 * printed play lines after timed waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	static AudioSource Source(string name) { return Find<AudioSource>(name); }

	/// <summary>
	/// Gathers the source of every object whose name starts with A_CLIP.
	/// </summary>
	static AudioSource[] All() { return Host.Objects.Where(o => o.name.StartsWith("A_CLIP")).Select(o => o.GetComponent<AudioSource>()).ToArray(); }

	[Fact]
	public void FadesReachTheirVolumesAndSilentSourcesStaySilent()
	{
		Start();
		AudioSource goal = Source("A_CLIPGoal");
		VolumeTween vt = A_CLIPGoal.I.VT;
		Assert.Contains("A_CLIPGoal plays Goal at volume 1", Run("Audio PlayAudios A_CLIPGoal", "wait 0.2"));
		Assert.True(goal.isPlaying && goal.volume == 1);
		Run("Audio FadeOutAudios A_CLIPGoal", "wait 0.2");
		Assert.True(goal.volume == 0 && !goal.enabled);
		Run("Audio FadeInAudios A_CLIPGoal", "wait 0.2");
		// Fading in a disabled, faded-out clip leaves it at volume 0.
		Assert.Equal(0, goal.volume);

		AudioManager.I.FadeInAudioWithTime(vt, 1);
		Run("wait 0.5");
		// A 1 s fade is near halfway at 0.5 s and complete by 1.1 s.
		Assert.InRange(goal.volume, 0.4f, 0.6f);
		Run("wait 0.6");
		Assert.Equal(1, goal.volume);
		AudioManager.I.FadeOutAudioWithTime(vt, 1);
		Run("wait 0.5");
		float reached = goal.volume;
		Assert.InRange(reached, 0.4f, 0.6f);
		Run("Audio FadeInAudios A_CLIPGoal", "wait 0.02");
		// Fading in mid fade-out starts from the volume already reached rather than jumping.
		Assert.InRange(goal.volume, reached, reached + 0.2f);

		Run("Audio FadeOutAllAudios", "wait 0.2");
		Assert.All(All(), s => Assert.Equal(0, s.volume));
		Run("Audio FadeInAudiosToVolume 0.3 A_CLIPGoal", "wait 0.2");
		Assert.Equal(0.3f, goal.volume, 3);
		Run("Audio FadeInAllAudios", "wait 0.2");
		Assert.Equal(1, goal.volume);
		// FadeInAllAudios raises Goal to 1 but leaves Death, which was never played, at 0.
		Assert.Equal(0, Source("A_CLIPDeath").volume);

		Run("A_CLIPGoal FadeAudioOutIn", "wait 0.2");
		Assert.True(goal.isPlaying && goal.enabled && goal.volume == 1);
	}

	[Fact]
	public void FadeToVolumeKeepsItsClipPlayingOnLaterUses()
	{
		Start();
		Run("Audio FadeInAudiosToVolume 0.5 A_CLIPGoal", "wait 0.2", "Audio FadeInAudiosToVolume 0.7 A_CLIPGoal", "wait 0.2");
		Assert.True(Source("A_CLIPGoal").isPlaying);
		// A second fade to 0.7 keeps the clip playing.
		Assert.Equal(0.7f, Source("A_CLIPGoal").volume, 3);
	}

	[Fact]
	public void MutingKeepsPlaybackAndEnablingRestoresVolumes()
	{
		Start();
		Run("Audio PlayAudios A_CLIPDeath", "wait 0.1", "Audio DisableAllAudios");
		Assert.All(All(), s => Assert.Equal(0, s.volume));
		// Disabling zeroes every volume without stopping playback.
		Assert.True(Source("A_CLIPDeath").isPlaying);
		Run("Audio EnableAllAudios");
		Assert.All(All(), s => Assert.Equal(1, s.volume));
	}

	[Fact]
	public void ToggleMutesThenRestoresAndMutedSoundsStaySilent()
	{
		Start();
		Assert.Contains("A_CLIPButton plays", Run("C_HUDVolumeOnOff ToggleAudioVolume"));
		Assert.All(All(), s => Assert.Equal(0, s.volume));
		Assert.True(Object("VolumeOff").activeSelf);
		// While muted, a newly played clip starts at volume 0.
		Assert.Contains("A_CLIPDeath plays Death at volume 0", Run("wait 0.2", "Audio PlayAudios A_CLIPDeath", "wait 0.2"));
		Assert.Equal(0, Source("A_CLIPDeath").volume);

		Assert.Contains("A_CLIPButton plays", Run("C_HUDVolumeOnOff ToggleAudioVolume"));
		Assert.All(All(), s => Assert.Equal(1, s.volume));
		Assert.False(Object("VolumeOff").activeSelf);
	}
}

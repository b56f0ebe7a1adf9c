/*
 * Gives global access, through the static I, to fading, playing, muting and restoring VolumeTween
 * audio. It acts either on the VolumeTweens passed in or on every active one in the scene. Each
 * method only forwards to the matching VolumeTween call, so every fade runs on that object's own
 * tween rather than here.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager I = null;

	private void OnEnable ()
	{
		I = this;
		DontDestroyOnLoad (this);
	}

	public void FadeInAudios (params VolumeTween[] audios)
	{
		foreach (VolumeTween volumeTween in audios)
		{
			volumeTween.FadeAudioIn ();
		}
	}

	public void FadeOutAudios (params VolumeTween[] audios)
	{
		foreach (VolumeTween volumeTween in audios)
		{
			volumeTween.FadeAudioOut ();
		}
	}

	public void FadeInAudiosToVolume (float targetVolume, params VolumeTween[] audios)
	{
		foreach (VolumeTween volumeTween in audios)
		{
			volumeTween.FadeAudioToVolume (targetVolume);
		}
	}

	public void FadeOutAudioWithTime (VolumeTween audio, float fadeTime)
	{
		audio.FadeAudioOutWithTime (fadeTime);
	}

	public void FadeInAudioWithTime (VolumeTween audio, float fadeTime)
	{
		audio.FadeAudioInWithTime (fadeTime);
	}

	public void FadeOutAllAudios ()
	{
		// FindObjectsOfType returns only active objects, so audio on inactive objects is skipped.
		VolumeTween[] volumeTweens = FindObjectsOfType (typeof(VolumeTween)) as VolumeTween[];

		foreach (VolumeTween volumeTween in volumeTweens)
		{
			volumeTween.FadeAudioOut ();
		}
	}

	/// <summary>
	/// Behaves exactly like FadeInAudios: each source restarts and fades up over the default
	/// transition time.
	/// </summary>
	public void PlayAudios (params VolumeTween[] audios)
	{
		foreach (VolumeTween volumeTween in audios)
		{
			volumeTween.FadeAudioIn ();
		}
	}

	public void FadeInAllAudios ()
	{
		VolumeTween[] volumeTweens = FindObjectsOfType (typeof(VolumeTween)) as VolumeTween[];

		foreach (VolumeTween volumeTween in volumeTweens)
		{
			volumeTween.FadeAudioIn ();
		}
	}

	/// <summary>
	/// Restores each source to the volume captured when its VolumeTween was last enabled.
	/// </summary>
	public void EnableAllAudios ()
	{
		VolumeTween[] volumeTweens = FindObjectsOfType (typeof(VolumeTween)) as VolumeTween[];

		foreach (VolumeTween volumeTween in volumeTweens)
		{
			volumeTween.EnableAudio ();
		}
	}

	/// <summary>
	/// Sets each volume to zero at once, with no tween and without stopping playback.
	/// </summary>
	public void DisableAllAudios ()
	{
		VolumeTween[] volumeTweens = FindObjectsOfType (typeof(VolumeTween)) as VolumeTween[];

		foreach (VolumeTween volumeTween in volumeTweens)
		{
			volumeTween.DisableAudio ();
		}
	}
}

/*
 * Wraps this object's AudioSource with volume fades driven by an NGUI TweenVolume. Each fade first
 * cancels the previous tween and stops the sound, then enables and restarts the source. It tweens
 * the volume from its current value and, on finishing, disables the source if the volume ended at
 * zero. EnableAudio and DisableAudio set the volume directly: they restore the value captured in
 * OnEnable or mute.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class VolumeTween : MonoBehaviour
{
	private const float TRANSITION_SPEED = 0.1f;

	private AudioSource _audioSource;
	private TweenVolume _tv;

	#region Initialization

	/// <summary>
	/// Reads the most recently started tween, so it is valid only after a fade has created _tv.
	/// </summary>
	public bool IsVolume
	{
		get { return _tv.value > 0;  }
	}

	public float Volume
	{
		get { return _audioSource.volume; }
		set { _audioSource.volume = value; }
	}

	private float initialVolume;

	#endregion

	private void OnEnable ()
	{
		_audioSource = GetComponent<AudioSource> ();
		// Captured once per enable; EnableAudio restores this value.
		initialVolume = Volume;
	}

	private void CheckEnableAudio ()
	{
		// Used as every fade's finish callback, so a fade to zero leaves the source disabled.
		_audioSource.enabled = Volume > 0;
	}

	private void OnLevelWasLoaded ()
	{
		_audioSource = GetComponent<AudioSource> ();
	}

	public void SetVolume (float vol)
	{
		// Also stops playback once any fade has ever run, since StopIfRunning stops the source
		// whenever _tv exists.
		StopIfRunning ();
		_audioSource.volume = vol;
		CheckEnableAudio ();
	}

	/// <summary>
	/// Fades the audio to volume.
	/// </summary>
	/// <param name="targetVolume">Target value from 0 to 1.</param>
	/// <param name="time">Time.</param>
	public void FadeAudioToVolume (float targetVolume, float time = TRANSITION_SPEED)
	{
		// Stopped before Play, as the other fades do, so the clip just started keeps playing.
		StopIfRunning ();

		_audioSource.enabled = true;

		_audioSource.Play ();
		
		// UITweener.Begin gets or adds the TweenVolume on this object and restarts it over the
		// given duration.
		_tv = UITweener.Begin<TweenVolume> (gameObject, time);
		_tv.from = Volume;
		_tv.to = targetVolume;
		// EventDelegate.Set replaces earlier finish callbacks rather than adding one, so
		// CheckEnableAudio runs once per finish.
		EventDelegate.Set (_tv.onFinished, CheckEnableAudio);
	}

	public void FadeAudioIn (float time = TRANSITION_SPEED)
	{
		StopIfRunning ();
		_audioSource.enabled = true;
		
		_audioSource.Play ();
		
		_tv = UITweener.Begin<TweenVolume> (gameObject, time);
		_tv.from = Volume;
		// Only an audible source goes to full volume: 0.3 fades to 1, while 0 stays 0 and the
		// finish callback then disables the source.
		_tv.to = Volume > 0 ? 1 : 0;
		EventDelegate.Set (_tv.onFinished, CheckEnableAudio);
	}

	public void FadeAudioOut (float time = TRANSITION_SPEED)
	{
		StopIfRunning ();
		_audioSource.enabled = true;
		
		_audioSource.Play ();
		
		_tv = UITweener.Begin<TweenVolume> (gameObject, time);
		_tv.from = Volume;
		_tv.to = 0;
		EventDelegate.Set (_tv.onFinished, CheckEnableAudio);
	}

	public void FadeAudioOutWithTime (float time)
	{
		StopIfRunning ();
		_audioSource.enabled = true;
		
		_audioSource.Play ();
		
		_tv = UITweener.Begin<TweenVolume> (gameObject, time);
		_tv.from = Volume;
		_tv.to = 0;
		EventDelegate.Set (_tv.onFinished, CheckEnableAudio);
	}

	public void FadeAudioInWithTime (float time)
	{
		StopIfRunning ();
		_audioSource.enabled = true;
		
		_audioSource.Play ();
		
		_tv = UITweener.Begin<TweenVolume> (gameObject, time);
		// Always starts from silence, so a source at 0.6 drops to 0 and rises to 1.
		_tv.from = 0;
		_tv.to = 1;
		EventDelegate.Set (_tv.onFinished, CheckEnableAudio);
	}

	public void FadeAudioOutIn ()
	{
		SetVolume (0f);
		// FadeAudioIn would keep a silent source silent, so this fades in from zero.
		FadeAudioInWithTime (TRANSITION_SPEED);
	}
			
	public void EnableAudio ()
	{
		// Only the volume changes; a source disabled by an earlier fade to zero stays disabled
		// until a fade or PlayAudio enables it.
		Volume = initialVolume;
	}

	public void DisableAudio ()
	{
		_audioSource.volume = 0f;
	}

	public void PlayAudio ()
	{
		_audioSource.enabled = true;
		
		_audioSource.Play ();
	}

	#region Helper Methods

	private void StopIfRunning ()
	{
		// Does nothing before the first fade. Afterwards it always stops the sound, even when the
		// last tween has already finished.
		if(_tv != null)
		{
			_audioSource.Stop();
			_tv.enabled = false;
		}
	}

	#endregion
}

/*
 * Picks audio clips from an inspector-assigned array: at random, by index, or at random within an
 * index range. Each pick is also stored in sndClip. Update only advances a talk timer, and only
 * while the game is unpaused.
 */
using UnityEngine;

public class AudioClips : MonoBehaviour 
{
	public AudioClip[] sndClips;

	[HideInInspector]
	public AudioClip sndClip;
	
	private InGameScriptCS hInGameScriptCS;
	private float nextTalkTimer = 0, talkTimer = 10f;
	
	private void Start()
	{
		// Needs an InGameScriptCS on the hierarchy root, because Update dereferences it every
		// frame.
		hInGameScriptCS = transform.root.GetComponent<InGameScriptCS> ();
	}
	
	private void Update()
	{
		if (hInGameScriptCS.isGamePaused ())
			return;

		if (Time.time > nextTalkTimer) 
		{
			nextTalkTimer = Time.time + talkTimer;
		}
	}
	
	public AudioClip GetRandomClip()
	{
		int audioClipNumber = Random.Range (0, sndClips.Length);
		sndClip = sndClips [audioClipNumber];
		return sndClip;
	}
	
	public AudioClip GetClip(int index)
	{
		sndClip = sndClips[index];
		return sndClip;
	}
	
	public AudioClip GetRandomClipFromRange(int startIndex, int endIndex)
	{
		// With ints, Random.Range excludes endIndex, so (2, 5) picks 2, 3 or 4.
		int audioClipNumber = Random.Range (startIndex, endIndex);
		sndClip = sndClips [audioClipNumber];
		return sndClip;
	}

	public void SetAudioClip(int index)
	{
		// An index at or above the array length leaves sndClip unchanged instead of throwing.
		if(index >= sndClips.Length)
			return;

		sndClip = sndClips [index];
	}
}

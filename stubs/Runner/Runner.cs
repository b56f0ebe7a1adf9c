// Small working replacement for the endless-runner package the game sits on: the run's pause state
// and the player controller's hooks that the game's scripts call.
using UnityEngine;

public class InGameScriptCS : MonoBehaviour
{
	private bool paused = true;

	public bool isGamePaused()
	{
		return paused;
	}

	public void launchGame()
	{
		paused = false;
		Debug.Log("The run starts");
	}
}

public class ControllerScriptCS : MonoBehaviour
{
	public bool bJumpFlag;
	public int characterID;

	// Takes up the character chosen in GameManager for the run.
	public void Start()
	{
		characterID = GameManager.I.CharacterID;
		Debug.Log("The run takes character " + characterID);
	}

	public void PlayRandomJumpSound()
	{
		AudioClips clips = GetComponentInChildren<AudioClips>();
		clips.audio.clip = clips.GetRandomClip();
		clips.audio.Play();
	}
}

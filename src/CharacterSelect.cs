/*
 * Coordinates four CharacterSelectMoveTo characters on the stand and is reachable through the
 * static Instance while enabled. InitCharacterMoveNext steps all four one slot at once.
 * InitCharacterSelect plays the current character's select animation, then calls back. The two
 * flags block re-entry, and the characters clear them when their own coroutines end.
 */
using UnityEngine;
using System;
using System.Collections;

public class CharacterSelect : MonoBehaviour 
{
	public static CharacterSelect Instance = null;

	#region Public Variables
	public Transform[] targets;
	public Transform[] lookSpots;

	public CharacterSelectMoveTo[] cMoveTos;

	public bool inMoveSequence, inSelectSequence;

	public float rotSpeed = 3f;
	public float moveSpeed = 10f;
	#endregion

	private void OnEnable()
	{
		Instance = this;
	}

	private void OnDisable()
	{
		Instance = null;
	}

	public void InitCharacterMoveNext()
	{
		if(!inMoveSequence)
		{
			inMoveSequence = true;
			
			// Assumes cMoveTos holds at least four entries.
			for (int i = 0; i < 4; i++) 
			{
				// Every character clears inMoveSequence on finishing, so the first to finish
				// allows the next step even while the front character is still talking.
				StartCoroutine(cMoveTos[i].InitializeCharacterNext());
			}
		}
	}

	public IEnumerator InitCharacterSelect(Action OnComplete)
	{
		if(!inSelectSequence)
		{
			inSelectSequence = true;

			for (int i = 0; i < 4; i++) 
			{
				if(cMoveTos[i].myID == GameManager.I.CharacterID)
					StartCoroutine(cMoveTos[i].InitializeCharacterSelect());
			}

			// Polls each frame until SelectCharacter ends and clears the flag; if no entry matches
			// CharacterID, this waits forever.
			while(inSelectSequence)
				yield return null;
			
			OnComplete();
		}
	}
}

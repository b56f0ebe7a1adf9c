/*
 * Drives one character on the rotating selection stand. A step turns it toward its next target,
 * walks it there, then turns it to that slot's look spot. It also plays select and talk animations
 * with sound. CharacterSelect starts these coroutines, and each clears its CharacterSelect flag
 * when done. slotID starts at myID and wraps during each step. Slot 0 is the front, where the
 * character becomes the current selection if it is owned or the game is unlocked.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One character on the rotating stand. slotID tracks which stand slot it occupies; slot slotID+1
/// is its next target.
/// </summary>
public class CharacterSelectMoveTo : MonoBehaviour
{
	#region Public Variables
	public int myID;

	public GameObject lockIcon;

	public AnimationClip idleAnim;
	public AnimationClip walkAnim;
	public AnimationClip successAnim;
	public AnimationClip talkAnim;
	public float talkAnimSpeed = 1f;

	public AudioClip[] talkClip;
	public AudioClip selectClip;
	#endregion

	#region Private Variables
	private float turnTime;
	private float moveTime;
	private float successTime;

	private int slotID;

	private Vector3 targetLookAtPoint = Vector3.zero;
	#endregion

	// Use this for initialization
	private void Start()
	{
		// Requires an Animation holding all four clips. Talk and success go on layer 2, above idle
		// and walk on layer 1, so they take over while playing; success runs at half speed.
		slotID = myID;
		animation[talkAnim.name].speed = talkAnimSpeed;
		animation[successAnim.name].layer = 2;
		animation[idleAnim.name].layer = 1;
		animation[walkAnim.name].layer = 1;
		animation[talkAnim.name].layer = 2;
		animation[successAnim.name].speed = .5f;
	}

	public IEnumerator InitializeCharacterNext ()
	{
		yield return StartCoroutine (TurnTo ());
		
		yield return StartCoroutine (MoveTo ());

		yield return StartCoroutine (TurnBackTo ());

		// The stepping turns and moves wrap slotID through -1 and 0, so after the increment 0
		// means this character now stands on the front slot.
		slotID++;
		// For example, slotID 3 becomes -1 in TurnTo, so the character walks to targets[0]; the
		// increment then gives 0.
		if(slotID == 0)
		{
			// Owning the character or having the game unlocked makes it the current selection;
			// otherwise CharacterID stays on the previous choice.
			if(GameManager.I.GetCharacterOwned(myID) || GameManager.I.GetGameUnlocked())
			{
				GameManager.I.SetCharacterID(myID);
				C_HUDCharacterSelect.I.HideLockedLabel();

				if(lockIcon != null)
					lockIcon.SetActive(false);
			}

			else
			{
				// The locked label appears only when a lock icon is assigned, so a locked
				// character without one shows neither.
				if(lockIcon != null)
				{
					lockIcon.SetActive(true);
				
					C_HUDCharacterSelect.I.DisplayLockedLabel();
				}
			}

			yield return StartCoroutine(CharacterTalk());
		}

		// This one-second pause delays clearing inMoveSequence, which spaces out consecutive
		// steps.
		yield return new WaitForSeconds (1f);

		CharacterSelect.Instance.inMoveSequence = false;
	}

	public IEnumerator InitializeCharacterSelect()
	{
		yield return StartCoroutine(SelectCharacter());
		
		CharacterSelect.Instance.inSelectSequence = false;
	}
	
	/// <summary>
	/// Wraps at slot 4: slotID -1 makes the target index 0, so the last slot turns toward the
	/// first.
	/// </summary>
	public IEnumerator TurnTo()
	{
		if(slotID + 1 == 4)
		{
			slotID = -1;
		}

		// The turn lasts a fixed 0.7 s. Each frame slerps a fraction of the remaining angle:
		// rotSpeed 3 at 60 fps covers 5% per frame.
		turnTime = Time.time + .7f;
		animation.CrossFade(walkAnim.name);
		while(Time.time < turnTime)
		{
			targetLookAtPoint = CharacterSelect.Instance.targets[slotID + 1].position - transform.position;
			// Zeroing y keeps the character upright, so it turns only about the vertical axis.
			targetLookAtPoint = new Vector3(targetLookAtPoint.x, 0, targetLookAtPoint.z);
			targetLookAtPoint.Normalize ();
			targetLookAtPoint = Vector3.Slerp(transform.forward, targetLookAtPoint, Time.deltaTime * CharacterSelect.Instance.rotSpeed);
			// LookAt needs a point, so the blended direction is turned back into a position just
			// ahead of the character.
			targetLookAtPoint += transform.position;
			transform.LookAt ( targetLookAtPoint );
			
			yield return new WaitForEndOfFrame ();
		}
	}

	/// <summary>
	/// Here wrap sets slotID to 0, so target index is 1; this differs from TurnTo's -1 wrap.
	/// </summary>
	public IEnumerator MoveTo()
	{
		if(slotID + 1 == 4)
		{
			slotID = 0;
		}

		// The walk lasts a fixed 2 s. MoveTowards never overshoots, so the character rests on the
		// target if it arrives early; moveSpeed 10 covers up to 20 units.
		moveTime = Time.time + 2f;
		while(Time.time < moveTime)
		{
			float step = CharacterSelect.Instance.moveSpeed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, CharacterSelect.Instance.targets[slotID + 1].position, step);
			yield return new WaitForEndOfFrame ();
		}
	}

	public IEnumerator TurnBackTo()
	{
		if(slotID + 1 == 4)
		{
			slotID = -1;
		}

		turnTime = Time.time + .7f;
		while(Time.time < turnTime)
		{
			targetLookAtPoint = CharacterSelect.Instance.lookSpots[slotID + 1].position - transform.position;
			targetLookAtPoint = new Vector3(targetLookAtPoint.x, 0, targetLookAtPoint.z);
			targetLookAtPoint.Normalize ();
			targetLookAtPoint = Vector3.Slerp(transform.forward, targetLookAtPoint, Time.deltaTime * CharacterSelect.Instance.rotSpeed);
			targetLookAtPoint += transform.position;
			transform.LookAt ( targetLookAtPoint );
			
			yield return new WaitForEndOfFrame ();
		}

		// Returns to idle only after the turn, so the walk animation plays through both turns and
		// the move.
		animation.CrossFade(idleAnim.name);
	}
	
	public IEnumerator SelectCharacter()
	{
		audio.clip = selectClip;
		audio.Play ();
		animation.CrossFade (successAnim.name);
		
		// Waits 2 s of real time, which at the 0.5 speed set in Start plays one second of the
		// success clip.
		successTime = Time.time + 2f;
		
		while(Time.time < successTime)
		{
			yield return null;
		}
		
		animation.CrossFade(idleAnim.name);
	}
	
	private IEnumerator CharacterTalk()
	{
		yield return new WaitForSeconds(.2f);
		
		// With ints, Random.Range excludes the upper bound, so every talkClip index can be chosen;
		// an empty array throws.
		int rIndex = UnityEngine.Random.Range (0, talkClip.Length);
		audio.clip = talkClip[rIndex];
		audio.Play ();

		animation.CrossFade (talkAnim.name);

		// Waits until no clip on the Animation is playing, not only the talk clip.
		while(animation.isPlaying)
			yield return null;
		
		animation.CrossFade(idleAnim.name);
	}
}

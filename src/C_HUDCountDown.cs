/*
 * Runs a three-two-one countdown using this panel's descendant objects. Each digit shows in turn
 * with alpha and scale tweens and the countdown sound. Start gathers the descendants, sorts them
 * by name and hides the first three. OnStartCountDown must then run as a coroutine after Start. It
 * shows index 2 first and index 0 last, so names must sort with the last-shown digit first.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha), typeof(TweenScale))]
public class C_HUDCountDown : MonoBehaviour 
{
	[HideInInspector]
	public PanelTween PT;
	
	TweenAlpha tAlpha;
	TweenScale tScale;
	
	List<GameObject> numbers = new List<GameObject> ();
	
	public static C_HUDCountDown I = null;
	
	private void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween> ();
	}
	
	void Start()
	{
		// GetComponentsInChildren includes this object's own transform, hence the self check
		// below. It also includes grandchildren and, by default, skips inactive objects, so the
		// digits must be active when Start runs.
		Transform[] allChildrenTransforms = GetComponentsInChildren<Transform>();

		for (int i = 0; i < allChildrenTransforms.Length; i++) 
		{
			if(allChildrenTransforms[i] != this.transform)
				numbers.Add (allChildrenTransforms[i].gameObject);
		}
		
		// Sorting by name fixes the order independent of the hierarchy; for example, objects named
		// A, B and C end at indices 0, 1 and 2.
		numbers = numbers.OrderBy(go=>go.name).ToList();
		
		numbers[0].SetActive (false);
		numbers[1].SetActive (false);
		numbers[2].SetActive (false);
		
		// Extra objects beyond three stay active and are only reported; fewer than three throws on
		// the indexing above.
		if(numbers.Count > 3)
			Debug.LogError ("Numbers cannot be greater than 3 (3,2,1)!");
	}

	public IEnumerator OnStartCountDown()
	{
		// This lead-in plus the two later one-second waits puts the last digit on screen about
		// three seconds after starting.
		yield return new WaitForSeconds (1f);
		numbers[2].SetActive(true);
		numbers[1].SetActive(false);
		numbers[0].SetActive(false);
		
		// get tween of numberThree
		tAlpha = GetTweenAlpha (2);
		tScale = GetTweenScale (2);
		// Resetting before playing makes the tweens start from their initial values every time the
		// countdown runs.
		tAlpha.ResetToBeginning ();
		tScale.ResetToBeginning ();
		tAlpha.PlayForward ();
		tScale.PlayForward ();
		// Restarts the shared countdown clip and fades it up on each digit.
		AudioManager.I.PlayAudios(A_CLIPCountDown.I.VT);
		yield return new WaitForSeconds (1f);

		// show numberTwo
		numbers[2].SetActive (false);
		numbers[1].SetActive (true);
		tAlpha = GetTweenAlpha (1);
		tScale = GetTweenScale (1);
		tAlpha.ResetToBeginning ();
		tScale.ResetToBeginning ();
		tAlpha.PlayForward ();
		tScale.PlayForward ();
		AudioManager.I.PlayAudios(A_CLIPCountDown.I.VT);
		yield return new WaitForSeconds (1f);

		// show numberOne
		numbers[1].SetActive (false);
		numbers[0].SetActive (true);
		tAlpha = GetTweenAlpha(0);
		tScale = GetTweenScale(0);
		tAlpha.ResetToBeginning();
		tScale.ResetToBeginning();
		tAlpha.PlayForward ();
		tScale.PlayForward ();
		AudioManager.I.PlayAudios(A_CLIPCountDown.I.VT);
	}
	#region HELPERS
	
	/// <summary>
	/// Both helpers expect TweenAlpha and TweenScale on each digit object; if either is missing,
	/// GetComponent returns null and the calls above throw.
	/// </summary>
	TweenAlpha GetTweenAlpha(int index)
	{
		return numbers[index].GetComponent<TweenAlpha>();
	}
	
	TweenScale GetTweenScale(int index)
	{
		return numbers[index].GetComponent<TweenScale>();
	}
	#endregion
}

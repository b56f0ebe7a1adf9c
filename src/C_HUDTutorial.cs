/*
 * Runs the tutorial panel. OnLineDisplay shows a line sprite for two seconds, then hides it and
 * replays the hand tween. Closing the panel returns to the main menu.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTutorial : MonoBehaviour {

	public static C_HUDTutorial I = null;

	[HideInInspector]
	public PanelTween PT;

	public GameObject lineSprite;
	public TweenPosition handTween;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Start() {
		lineSprite.SetActive (false);
	}

	public void OnClose() {
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}

	public void OnLineDisplay() {
		lineSprite.SetActive (true);
		StartCoroutine (WaitToDisplayLine ());
	}

	IEnumerator WaitToDisplayLine() {
		yield return new WaitForSeconds(2.0f);
		lineSprite.SetActive (false);
		// Resetting before PlayForward makes the hand tween restart from its first position on
		// every call.
		handTween.ResetToBeginning ();
		handTween.PlayForward ();

	}
}

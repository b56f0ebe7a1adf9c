/*
 * Shows the best-streak badge, filled at Start from the streak stored by C_HUDLevels and
 * changeable later. TriggerButtonAnimation plays the badge's Animation and a sound. A coroutine
 * then restores the resting scale once the animation stops.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowBestStreak : MonoBehaviour {
	
	public static C_HUDShowBestStreak I = null;
	
	[HideInInspector]
	public PanelTween PT;

	public UILabel gameStreakDigit;
	
	private Animation animButton;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
		
		if(gameStreakDigit == null)
		{
			Debug.LogError("Please drag and drop your Best Streak UILabel");
		}	
	}
	
	void Start() {
		gameStreakDigit.text = C_HUDLevels.I.GetGameBestStreak().ToString();
		animButton = GetComponent<Animation>();		
		// An x-scale of 0.8 is the resting scale, and RewindAnim resets to the same value after
		// every play.
		transform.localScale = new Vector3(0.8f, 1.0f, 1.0f);
	}	
	
	public void SetGameBestStreak(int amount) {
		gameStreakDigit.text = amount.ToString();
	}
	
	public void TriggerButtonAnimation() {
		animButton.Play();
		AudioManager.I.PlayAudios(A_CLIPBestLevel.I.VT);
		StartCoroutine(RewindAnim());
	}
	
	IEnumerator RewindAnim() {
		while(animButton.isPlaying) {
			yield return new WaitForEndOfFrame();
		}
		transform.localScale = new Vector3(0.8f, 1.0f, 1.0f);
	}
}

/*
 * Shows the current level number as text in the assigned label, changed through SetGameLevel.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowLevel : MonoBehaviour {
	
	public static C_HUDShowLevel I = null;

	public UILabel childGameLevelDigits;
		
	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}
		
	public void SetGameLevel(int level) {
		childGameLevelDigits.text = level.ToString ();
	}
		
}

/*
 * Runs the missions panel. Closing it fades the main menu in and this panel out, both through
 * UIManager.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMissions : MonoBehaviour {
	
	public static C_HUDMissions I = null;
	
	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	public void OnCloseMissions() {
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
}

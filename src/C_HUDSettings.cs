/*
 * Runs the settings panel. Closing it fades the main menu in and this panel out through UIManager.
 */
using UnityEngine;

public class C_HUDSettings : MonoBehaviour {

	public static C_HUDSettings I = null;

	[HideInInspector]
	public PanelTween PT;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	public void OnCloseSettings() {
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
}

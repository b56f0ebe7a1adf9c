/*
 * Runs the pause panel. Going home fades this panel and the game HUD out, fades the main menu in,
 * then reloads the first scene.
 */
using UnityEngine;

public class C_HUDPauseMenu : MonoBehaviour {

	public static C_HUDPauseMenu I = null;

	[HideInInspector]
	public PanelTween PT;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	public void DisplayHome() {
		UIManager.I.FadeOutContainers(I.PT, C_HUDGame.I.PT);
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		Application.LoadLevel(0);
	}
}

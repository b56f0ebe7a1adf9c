/*
 * Runs the shop panel. Closing it fades the main menu back in and this panel out.
 */
using UnityEngine;

public class C_HUDShopMain : MonoBehaviour {
	
	public static C_HUDShopMain I = null;
	
	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}
	
	public void OnCloseShopMain() {
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}	
}

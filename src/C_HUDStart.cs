/*
 * Runs the start panel, which hands over to character select. It fades itself out, fades the
 * character-select panel in and activates GameManager's menu critters.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDStart : MonoBehaviour {
	
	public static C_HUDStart I = null;
	
	[HideInInspector]
	public PanelTween PT;	

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}
	
	public void DisplayCharacterSelect() {
		UIManager.I.FadeOutContainers(I.PT);
		UIManager.I.FadeInContainers(C_HUDCharacterSelect.I.PT);
		GameManager.I.menuCritters.SetActive(true);
	}	
}

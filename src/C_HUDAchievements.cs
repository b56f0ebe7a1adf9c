/*
 * Achievements panel reachable through the static I; closing it fades the main menu in and this
 * panel out.
 */
using UnityEngine;

public class C_HUDAchievements : MonoBehaviour 
{
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDAchievements I = null;
	
	private void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	// EVENTS
	public void OnCloseAchievements()
	{
		UIManager.I.FadeInContainers (C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers (I.PT);
	}
}

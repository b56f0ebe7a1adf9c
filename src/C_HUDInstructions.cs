/*
 * Instructions panel that can hand over to the gameplay HUD or back to the main menu. It can also
 * open an external page, or log a warning when rate is clicked.
 */
using UnityEngine;

public class C_HUDInstructions : MonoBehaviour 
{
	[HideInInspector]
	public PanelTween PT;
	
	public static C_HUDInstructions I = null;
	
	private void OnEnable()
	{
		I = this;
		// No RequireComponent guarantees a PanelTween here, so PT is null if none is attached.
		PT = GetComponent<PanelTween>();
	}

	public void DisplayGameHUD()
	{
		UIManager.I.FadeOutContainers(I.PT);
		UIManager.I.FadeInContainers(C_HUDGame.I.PT);
	}

	public void ClickedMoreGames()
	{
		Application.OpenURL ("http://www.moregames.example");
	}

	public void ClickedRateUs()
	{
		Debug.LogWarning ("Must change iOS RateUs URL && comment URL for Amazone vs. Google Play!");
	}

	// EVENTS
	public void OnCloseInstructions()
	{
		UIManager.I.FadeOutContainers (I.PT);
		
		UIManager.I.FadeInContainers (C_HUDMainMenu.I.PT);
	}
}

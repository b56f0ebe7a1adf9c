/*
 * Runs the main menu panel. Each button fades this panel out and fades another panel in, reaching
 * that panel through its static I. OnPressPlay also plays the button sound and calls launchGame on
 * the InGameScriptCS cached in Start. Start must therefore run before Play is pressed.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMainMenu : MonoBehaviour {

	public static C_HUDMainMenu I = null;

	[HideInInspector]
	public PanelTween PT;	

	private InGameScriptCS hInGameScriptCS;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Start() {
		// If no object carries the Player tag, this line throws.
		hInGameScriptCS = GameObject.FindGameObjectWithTag("Player").GetComponent<InGameScriptCS>();		
	}

	public void OnPressPlay() {
		UIManager.I.FadeInContainers(C_HUDGame.I.PT);
		UIManager.I.FadeOutContainers(I.PT);		
		AudioManager.I.PlayAudios(A_CLIPButton.I.VT);
		hInGameScriptCS.launchGame();
	}

	public void OnPressInfo() {
		UIManager.I.FadeInContainers(C_HUDInstructions.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}

	public void OnPressTutorial() {
		UIManager.I.FadeInContainers(C_HUDTutorial.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
	
	public void OnOpenInstructions() {
		UIManager.I.FadeInContainers(C_HUDInstructions.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
	
	public void OnOpenShop() {
		UIManager.I.FadeInContainers(C_HUDShopMain.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
	
	public void OnOpenSettings() {
		UIManager.I.FadeInContainers(C_HUDSettings.I.PT);
		UIManager.I.FadeOutContainers(I.PT);		
	}	
	
	public void OnOpenAchievements() {
		UIManager.I.FadeInContainers(C_HUDAchievements.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
	
	public void OnOpenMissions() {
		UIManager.I.FadeInContainers(C_HUDMissions.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
}

/*
 * Runs the rate-us panel. Both link buttons open an external page in the browser and then close
 * the panel, which returns to the level grid.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDRateUs : MonoBehaviour {
	
	public static C_HUDRateUs I = null;
	
	[HideInInspector]
	public PanelTween PT;
	[HideInInspector]
	public int rateUsCounter;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}
	
	public void ClickedMoreGames() {		
		Application.OpenURL("http://www.examplestudio.example");
		OnClickedClose();
	}
	
	public void ClickedRateUs() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.mazeslider");
		OnClickedClose();
	}
	
	/// <summary>
	/// Both link handlers call this, so the level grid comes back after either link opens.
	/// </summary>
	public void OnClickedClose() {
		UIManager.I.FadeOutContainers(I.PT);
		UIManager.I.FadeInContainers(C_HUDLevels.I.PT);
	}
}

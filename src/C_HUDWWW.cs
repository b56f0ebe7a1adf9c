/*
 * Runs a link panel whose handlers each open a portal page in the browser. Three pages differ only
 * in the tracking parameter naming the clicked element: logo, more games or preloader. The fourth
 * opens the plain site.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDWWW : MonoBehaviour {
	
	public static C_HUDWWW I = null;
	
	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}
	
	public void OnClickedLogo() {
		Application.OpenURL ("http://www.gameportal.example/?utm_source=Partner&utm_medium=CritterRun&utm_content=Logo&utm_campaign=Web");
	}
	
	public void OnClickedMoreGames() {
		Application.OpenURL ("http://www.gameportal.example/?utm_source=Partner&utm_medium=CritterRun&utm_content=MoreGames&utm_campaign=Web");
	}
	
	public void OnClickedPreLoader() {
		Application.OpenURL ("http://www.gameportal.example/?utm_source=Partner&utm_medium=CritterRun&utm_content=Preloader&utm_campaign=Web");
	}
	
	public void OnClickedWebSite() {
		Application.OpenURL ("http://www.gameportal.example");
	}
}

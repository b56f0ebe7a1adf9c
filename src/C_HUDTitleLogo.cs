using UnityEngine;

/// <summary>
/// Title logo panel. It only registers itself and its fader.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTitleLogo : MonoBehaviour {

	public static C_HUDTitleLogo I = null;

	[HideInInspector]
	public PanelTween PT;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}
}

/*
 * Shows a text message in the panel's first child UILabel. SetMessageText works only after Start
 * has cached that label.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMessages : MonoBehaviour {
	
	public static C_HUDMessages I = null;
	
	[HideInInspector]
	public PanelTween PT;

	private UILabel label;
	
	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Start() {
		label = GetComponentInChildren<UILabel>();
	}

	public void SetMessageText(string txt) {
		label.text = txt;
	}

}

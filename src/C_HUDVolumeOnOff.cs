/*
 * Runs a mute button. Each press flips toggle, fades in the button sound, then disables or enables
 * all audio through AudioManager. The off sprite is shown only while audio is off.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDVolumeOnOff : MonoBehaviour {

	public static C_HUDVolumeOnOff I = null;

	[HideInInspector]
	public PanelTween PT;

	public GameObject offSprite;

	/// <summary>
	/// Starts false, so the first press turns audio off and the second turns it back on.
	/// </summary>
	private bool toggle;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Start() {
		offSprite.SetActive (false);
	}

	public void ToggleAudioVolume() {
		toggle = !toggle;
		AudioManager.I.FadeInAudios (A_CLIPButton.I.VT);
		if (toggle) {
			OnVolumeOff();
		} else {
			OnVolumeOn();
		}
	}

	void OnVolumeOn() {
		AudioManager.I.EnableAllAudios ();
		offSprite.SetActive (false);
	}
	
	void OnVolumeOff() {
		AudioManager.I.DisableAllAudios ();
		offSprite.SetActive (true);
	}
}

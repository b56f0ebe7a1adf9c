/*
 * Death-screen panel whose PanelTween other code fades in and out through the static I.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDDeathScreen : MonoBehaviour 
{
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDDeathScreen I = null;
	
	private void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
}

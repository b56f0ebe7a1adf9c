using UnityEngine;

/// <summary>
/// In-game HUD panel; other code fades it via PT.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDGame : MonoBehaviour  
{
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDGame I = null;
	
	private void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
}

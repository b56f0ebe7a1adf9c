/*
 * Game-over panel: closing it fades itself out and the main menu in, then asks GameManager to load
 * the game level.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDGameOver : MonoBehaviour 
{
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDGameOver I = null;
	
	private void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	public void OnCloseGameOver()
	{
		UIManager.I.FadeOutContainers (I.PT);

		UIManager.I.FadeInContainers (C_HUDMainMenu.I.PT);

		GameManager.I.OnLoadGameLevel ();
	}
	
}

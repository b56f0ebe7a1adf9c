/*
 * Character-select panel, reachable through the static I, that shows or hides a locked label. Once
 * the selection animation finishes, it swaps to the level-select panel.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDCharacterSelect : MonoBehaviour 
{
	[HideInInspector]
	public PanelTween PT;

	public GameObject islandSign;
	public GameObject lockedLabel;

	public static C_HUDCharacterSelect I = null;

	private void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	public void DisplayLevelSelect()
	{
		// The callback runs only after CharacterSelect reports the chosen character's select
		// animation done. If a selection is already running, the callback never runs.
		StartCoroutine(CharacterSelect.Instance.InitCharacterSelect(() => 
		{
			GameManager.I.menuCritters.SetActive(false);
			UIManager.I.FadeOutContainers(I.PT);
			UIManager.I.FadeInContainers(C_HUDLevelSelect.I.PT);
			islandSign.SetActive(false);
		}));
	}

	public void DisplayLockedLabel()
	{
		lockedLabel.SetActive(true);
	}

	public void HideLockedLabel()
	{
		lockedLabel.SetActive(false);
	}
}

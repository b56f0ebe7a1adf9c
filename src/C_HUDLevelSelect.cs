/*
 * Runs the level-select panel. Each Select method records a level in GameManager and moves the
 * highlight border to that level's slot in a two-by-two grid. Levels three and four need
 * GetLevelOwned or GetGameUnlocked to be true; if neither is, only the locked label appears, and
 * the selected level and border stay as they were. PlaySelectedLevel passes loading to
 * GameManager, and DisplayCharacterSelect swaps this panel for character select.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDLevelSelect : MonoBehaviour {
	
	public static C_HUDLevelSelect I = null;

	public Transform levelBorder;
	public GameObject level3Lock;	
	public GameObject level4Lock;
	public GameObject lockedLabel;
	[HideInInspector]
	public PanelTween PT;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	public void PlaySelectedLevel() {	
		GameManager.I.OnLoadGameLevel();
	}

	public void SelectLevelOne() {
		GameManager.I.SetGameLevel(1);
		// The border position picks a grid slot: x of -120 or 120 gives the left or right column,
		// and y of -10 or -180 gives the top or bottom row.
		levelBorder.localPosition = new Vector3(-120.0f, -10.0f, 0.0f);
		lockedLabel.SetActive(false);
	}

	public void SelectLevelTwo() {
		GameManager.I.SetGameLevel(2);
		levelBorder.localPosition = new Vector3(120.0f, -10.0f, 0.0f);
		lockedLabel.SetActive(false);
	}

	public void SelectLevelThree() {
		if (GameManager.I.GetLevelOwned(3) || GameManager.I.GetGameUnlocked()) {
			GameManager.I.SetGameLevel(3);			
			levelBorder.localPosition = new Vector3(-120.0f, -180.0f, 0.0f);
			lockedLabel.SetActive(false);
		} else {
			lockedLabel.SetActive(true);
			return;
		}
	}

	public void SelectLevelFour() {
		if (GameManager.I.GetLevelOwned(4) || GameManager.I.GetGameUnlocked()) {			
			GameManager.I.SetGameLevel(4);
			levelBorder.localPosition = new Vector3(120.0f, -180.0f, 0.0f);
			lockedLabel.SetActive(false);
		} else {
			lockedLabel.SetActive(true);
			return;
		}
	}


	public void DisplayCharacterSelect() {
		UIManager.I.FadeOutContainers(I.PT);
		UIManager.I.FadeInContainers(C_HUDCharacterSelect.I.PT);
		GameManager.I.menuCritters.SetActive(true);
	}
}

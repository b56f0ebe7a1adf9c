using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A level button. Its level number comes from the part after the first '-' in its name, for
/// example "Level-7" gives 7.
/// </summary>
public class LevelButton : MonoBehaviour {
	
	public GameObject lockSprite;
	public List<GameObject> levelRateSprites = new List<GameObject>();

	IEnumerator Start() {	

		UISprite[] tempRateSprites = GetComponentsInChildren<UISprite>();

		for (int i = 0; i < tempRateSprites.Length; i ++) {
			// Star sprites have "Sprite-" in their name. The button's own sprite is left out.
			if (tempRateSprites[i].gameObject.name.Contains("Sprite-") && tempRateSprites[i].gameObject != gameObject) {
				levelRateSprites.Add(tempRateSprites[i].gameObject);				
			}

			// Only a child named exactly "Sprite" becomes the lock icon.
			if (tempRateSprites[i].gameObject.name == "Sprite") {
				lockSprite = tempRateSprites[i].gameObject;
			}
		}		

		while(!C_HUDLevels.I.buttonsInitialized) {
			yield return new WaitForEndOfFrame();
		}

		bool myLevelLocked = C_HUDLevels.I.GetGameLevelUnLocked(GetButtonLevel());
		int myLevelRating = C_HUDLevels.I.GetGameLevelRating(GetButtonLevel());

		if (lockSprite != null) {
			lockSprite.SetActive(myLevelLocked);
		}

		// Assumes at least as many star sprites as the stored rating. The list comes from child
		// order, not name order. The stars are found while active, so all are cleared first.
		for (int i = 0; i < levelRateSprites.Count; i ++) {
			levelRateSprites[i].SetActive(false);
		}

		for (int i = 0; i < myLevelRating; i ++) {
			levelRateSprites[i].SetActive(true);
		}

		// Counted last, so the grid opens its tabs only after this button shows its stored state.
		C_HUDLevels.I.maxLevelCounter ++;	
	}

	public int GetButtonLevel() {
		string[] str = gameObject.name.Split('-');
		// Throws if the name has no '-' or the text after it is not a number.
		return int.Parse(str[1]);
	}

	public void OnClickedLevelButton() {
		int levelNumber = GetButtonLevel();
		GameManager.I.LoadByLevelNumber(levelNumber, gameObject);	
	}

}

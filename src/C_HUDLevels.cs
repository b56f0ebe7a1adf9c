/*
 * Builds the level grid and stores per-level progress in PlayerPrefs. Start collects the child
 * UIButtons, orders them by the number in their names, and on the first run writes default lock,
 * rating and streak values. Each LevelButton then refreshes itself and raises maxLevelCounter.
 * SetToggleContentsDefault waits for that counter to reach maxLevels, then leaves only the first
 * tab active and enables the toggles. The other methods read and write lock flags, star ratings
 * and the best streak, keyed by level number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDLevels : MonoBehaviour {
	
	public static C_HUDLevels I = null;

	public List<GameObject> levelButtons = new List<GameObject>();

	[HideInInspector]
	public PanelTween PT;
	public int setDefaultLocked;

	[HideInInspector]
	public bool buttonsInitialized;

	[HideInInspector]
	public int maxLevelCounter;

	private int maxLevels;
	private UIToggle[] tempToggles;
	private TabContents[] tempTabContents;

	void OnEnable() {
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Awake() {
		buttonsInitialized = false;
		maxLevelCounter = 0;
	}

	void Start() {
		UIButton[] tempLevelButtons = GetComponentsInChildren<UIButton>();
		tempToggles = GetComponentsInChildren<UIToggle> ();
		tempTabContents = GetComponentsInChildren<TabContents> ();

		for (int i = 0; i < tempLevelButtons.Length; i ++) {
			levelButtons.Add(tempLevelButtons[i].gameObject);
		}

		// maxLevels is the number of child UIButtons found, and the tab coroutine waits until that
		// many buttons have reported in.
		maxLevels = levelButtons.Count;
		// Everything after the seventh character of each name is parsed as an integer, so a tail
		// of 12 sorts after 2 numerically rather than as text. A name of seven characters or
		// fewer, or one with a non-numeric tail, throws.
		levelButtons = levelButtons.OrderBy(go=>int.Parse(go.name.Substring(7))).ToList();


		// GetInt returns 0 for a missing key, so defaults are written only on the first run.
		// Setting the key to 1 keeps later runs from overwriting saved progress.
		if (PlayerPrefs.GetInt("locked") == 0) {
			PlayerPrefs.SetInt("locked", 1);
			for (int i = 0; i < levelButtons.Count; i ++) {
				LevelButton tempLevelButton = levelButtons[i].GetComponent<LevelButton>();
				int tempLevel = tempLevelButton.GetButtonLevel ();
				SetValuesDefault (tempLevel);
			}
		}

		buttonsInitialized = true;
		StartCoroutine (SetToggleContentsDefault());
	}

	IEnumerator SetToggleContentsDefault() {		

		// Checks once per frame until every button's Start has raised maxLevelCounter to
		// maxLevels.
		while(maxLevelCounter < maxLevels) {
			yield return new WaitForEndOfFrame();
		}

		// Runs only after all buttons have refreshed, so buttons on the later tabs run their Start
		// before their tabs are deactivated.
		for (int i = 0; i < tempTabContents.Length; i ++) {
			if (i != 0) {				
				tempTabContents[i].gameObject.SetActive(false);
			} else {
				tempTabContents[0].gameObject.SetActive(true);
			}			
		}

		for (int i = 0; i < tempToggles.Length; i ++) {
			tempToggles[i].enabled = true;
		}
	}

	public int GetMaxLevels() {
		return maxLevels;
	}

	public void SetGameLevelUnLocked(int levelNumber) {	
		// Storing false hides this level's lock sprite the next time the lock state is refreshed.
		PlayerPrefsX.SetBool("level" + levelNumber, false);
	}

	public bool GetGameLevelUnLocked(int levelNumber) {
		return PlayerPrefsX.GetBool("level" + levelNumber);
	}

	public void SetLevelGroupLockState() {
		for (int i = 0; i < levelButtons.Count; i ++) {
			if (levelButtons[i].gameObject.activeSelf) {
				LevelButton tempLevelButton = levelButtons[i].GetComponent<LevelButton>();
				int tempLevel = tempLevelButton.GetButtonLevel();			
				// The stored flag drives the lock sprite directly: true shows the lock.
				tempLevelButton.lockSprite.SetActive(GetGameLevelUnLocked(tempLevel));
			}
		}
	}

	public void SetLevelGroupRateState() {
		for (int i = 0; i < levelButtons.Count; i ++) {
			if (levelButtons[i].gameObject.activeSelf) {
				LevelButton tempLevelButton = levelButtons[i].GetComponent<LevelButton>();
				int tempLevelRating = GetGameLevelRating(tempLevelButton.GetButtonLevel());			

				// All three stars are cleared first, then the first rating-many are shown; a
				// rating of 2 turns on stars 0 and 1. Each button needs at least three rate
				// sprites, and the rating must not exceed their count.
				for (int j = 0; j < 3; j ++) {
					tempLevelButton.levelRateSprites[j].SetActive(false);
				}

				for (int j = 0; j < tempLevelRating; j ++) {
					tempLevelButton.levelRateSprites[j].SetActive(true);
				}
			}
		}
	}

	public void SetGameBestStreak(int bestStreak) {
		PlayerPrefs.SetInt("streak", bestStreak);
	}

	public int GetGameBestStreak() {
		return PlayerPrefs.GetInt("streak");
	}

	public void SetGameLevelRating(int levelNumber, int levelScore) {
		PlayerPrefs.SetInt("level" + levelNumber + "score", levelScore);
	}

	public int GetGameLevelRating(int levelNumber) {
		return PlayerPrefs.GetInt("level" + levelNumber + "score");
	}

	public void SetValuesDefault(int levelNumber) {
		// Level 0 defaults to false and every other level to true. Each level also gets a rating
		// of 3, and the streak is reset to 0.
		if (levelNumber == 0) {
			PlayerPrefsX.SetBool("level" + levelNumber, false);
		} else {
			PlayerPrefsX.SetBool("level" + levelNumber, true);
		}
		PlayerPrefs.SetInt("level" + levelNumber + "score", 3);
		PlayerPrefs.SetInt("streak", 0);
	}
}

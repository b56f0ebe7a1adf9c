/*
 * Keeps one persistent manager that saves game progress in PlayerPrefs, shows or hides menu lock
 * objects, and loads game scenes. On Start it writes default progress once, can mark everything
 * owned, grants a one-time coin bonus, then hides lock objects for owned levels and characters.
 * Ownership, powerup and currency data live under string keys made of a prefix plus a number, so
 * each getter and setter must use the same prefix and index. Scenes load either through a delayed
 * coroutine that maps GameLevel to a scene name, or through LoadByLevelNumber, which checks the
 * HUD lock state and loads by build index.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour 
{
	
	public bool setupDefaultValues = false;	
	public bool unlockFullGame = false;

	public GameObject iceLevelLock;
	public GameObject desertLevelLock;
	
	public GameObject dogLock;
	public GameObject owlLock;
	
	public GameObject menuCritters;
			
	/// <summary>
	/// Static instance, assigned in OnEnable, so the most recently enabled GameManager is the one
	/// others reach through I.
	/// </summary>
	public static GameManager I = null;
	void OnEnable()
	{
		I = this;
		// Keeps this manager alive across scene loads, so coroutines started on it survive
		// Application.LoadLevel.
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// LoadGameLevel reads this as 1 to 4, while LoadByLevelNumber stores levelNumber + 1 here and
	/// uses it as a build index.
	/// </summary>
	public int GameLevel { get; private set; }
    public void SetGameLevel(int level)
    {
        this.GameLevel = level;
    }
    public int GetGameLevel()
    {
        return this.GameLevel;
    }
	
	public int CharacterID { get; private set; }
    public void SetCharacterID(int id)
    {
        this.CharacterID = id;
    }
	
	// Use this for initialization
	void Start () 
	{	
		// Level 1 is the default, which LoadGameLevel maps to "Scene_1".
		SetGameLevel(1);
		
		// A missing "defaultvalues" key reads as false, so defaults are written only on the first
		// run and later runs keep saved progress.
		this.setupDefaultValues = PlayerPrefsX.GetBool("defaultvalues");
		if(!setupDefaultValues)
		{
			SaveDefaultGameData();
			PlayerPrefsX.SetBool("defaultvalues", true);
		}		
		
		// Inspector switch; when set, every launch rewrites all ownership flags and sets fullgame
		// to true.
		if(this.unlockFullGame)
		{
			SaveGameUnlockedOwned();
		}
		
		// The "freecoins" flag limits the 2500-coin grant to one time, and only when the page URL
		// contains the given host; for example, a saved 300 becomes 2800.
		if(!PlayerPrefsX.GetBool("freecoins"))
		{
			if(Application.absoluteURL.Contains("www.playsite.example"))
			{
				int coinamount = this.GetCurrencyAmount();
				coinamount += 2500;
				SaveCurrencyAmount(coinamount);
				PlayerPrefsX.SetBool("freecoins", true);
			}
		}
		
		// When fullgame is set, characters 0 to 3 and levels 1 to 4 are all marked owned again,
		// even if only the fullgame flag was saved.
		if(this.GetGameUnlocked())
		{
			PlayerPrefsX.SetBool("characterowned" + 0, true);
			PlayerPrefsX.SetBool("characterowned" + 1, true);
			PlayerPrefsX.SetBool("characterowned" + 2, true);
			PlayerPrefsX.SetBool("characterowned" + 3, true);		
			
			PlayerPrefsX.SetBool("levelowned" + 1, true);
			PlayerPrefsX.SetBool("levelowned" + 2, true);
			PlayerPrefsX.SetBool("levelowned" + 3, true);
			PlayerPrefsX.SetBool("levelowned" + 4, true);

		}
		
		// Locks are only ever hidden here, so each one stays visible unless its item is owned:
		// level 3 goes with the ice lock, level 4 with the desert lock, character 2 with the dog
		// lock and character 1 with the owl lock.
		if(this.GetLevelOwned(3))
		{
			this.iceLevelLock.SetActive(false);	
		}
		
		if(this.GetLevelOwned(4))
		{
			this.desertLevelLock.SetActive(false);	
		}
		
		if(this.GetCharacterOwned(2))
		{
			this.dogLock.SetActive(false);	
		}
		
		if(this.GetCharacterOwned(1))
		{
			this.owlLock.SetActive(false);	
		}

		// In build index 2, the menu swaps the level and character select panels for the title and
		// start panels, and hides menuCritters.
		if(Application.loadedLevel == 2)
		{
			UIManager.I.FadeOutContainers(new PanelTween[] {C_HUDLevelSelect.I.PT, C_HUDCharacterSelect.I.PT});	
			UIManager.I.FadeInContainers(new PanelTween[] {C_HUDTitleLogo.I.PT, C_HUDStart.I.PT});	
			this.menuCritters.SetActive(false);
		}
	}
	
	/// <summary>
	/// First-run state: characters 0 and 3 and levels 1 and 2 owned, the rest locked, powerups 0 to
	/// 2 at level 1, fullgame off, zero currency.
	/// </summary>
	public void SaveDefaultGameData()
	{
		// ---------------------
		// -- Character owned --
		// ---------------------
		
		PlayerPrefsX.SetBool("characterowned" + 0, true);
		PlayerPrefsX.SetBool("characterowned" + 3, true);
		
		PlayerPrefsX.SetBool("characterowned" + 1, false);
		PlayerPrefsX.SetBool("characterowned" + 2, false);
				
		// --------------------
		// -- Levels owned --
		// --------------------
		
		PlayerPrefsX.SetBool("levelowned" + 1, true);
		PlayerPrefsX.SetBool("levelowned" + 2, true);
		
		PlayerPrefsX.SetBool("levelowned" + 3, false);
		PlayerPrefsX.SetBool("levelowned" + 4, false);
		
		// --------------------
		// -- Powerup Levels --
		// --------------------
		
		PlayerPrefs.SetInt("powerup" + 0, 1);
		PlayerPrefs.SetInt("powerup" + 1, 1);
		PlayerPrefs.SetInt("powerup" + 2, 1);
		
		// -------------------
		// -- Game Unlocked --
		// -------------------
		
		PlayerPrefsX.SetBool("fullgame", false);
		
		// ---------------
		// -- Currency --
		// ---------------
		
		PlayerPrefs.SetInt("currency", 0);
	}
	
	// ----------------
	// -- Currency --
	// ----------------
		
	public void SaveCurrencyAmount(int amount)
	{
		// Negative amounts are clamped to zero, so spending more than the balance saves 0; there
		// is no upper limit.
		if(amount <= 0)
		{
			amount = 0;
		}
		
		PlayerPrefs.SetInt("currency" , amount);
	}
	
	public int GetCurrencyAmount()
	{
		// Returns 0 when the key has never been saved.
		return PlayerPrefs.GetInt("currency");	
	}
	
	// ---------------------
	// -- Character Owned --
	// ---------------------
		
	public void SaveCharacterOwned(int id)
	{
		// id.ToString() and "+ id" build the same key, for example "characterowned2", so this
		// matches GetCharacterOwned.
		PlayerPrefsX.SetBool("characterowned" + id.ToString(), true);	
	}
	
	public bool GetCharacterOwned(int id)
	{
		return PlayerPrefsX.GetBool("characterowned" + id);
	}
	
	// ---------------------
	// -- Level Owned --
	// ---------------------
		
	public void SaveLevelOwned(int id)
	{
		PlayerPrefsX.SetBool("levelowned" + id.ToString(), true);	
	}
	
	public bool GetLevelOwned(int id)
	{
		return PlayerPrefsX.GetBool("levelowned" + id);
	}
	
	// ---------------------
	// -- Character Powerup Level --
	// ---------------------
		
	public void SavePowerupLevel(int id, int level)
	{
		// Stores any id and level without a range check.
		PlayerPrefs.SetInt("powerup" + id.ToString(), level);	
	}
	
	public int GetPowerupLevel(int id)
	{
		// An unsaved powerup id reads as 0, whereas SaveDefaultGameData seeds ids 0 to 2 at 1.
		return PlayerPrefs.GetInt("powerup" + id);
	}
	
	// ------------------------
	// -- Save all game unlocked --
	// ------------------------
	
	public void SaveGameUnlockedOwned()
	{	
		// ---------------------
		// -- Character owned --
		// ---------------------
		
		PlayerPrefsX.SetBool("characterowned" + 0, true);
		PlayerPrefsX.SetBool("characterowned" + 1, true);
		PlayerPrefsX.SetBool("characterowned" + 2, true);
		PlayerPrefsX.SetBool("characterowned" + 3, true);
				
		// --------------------
		// -- Levels owned --
		// --------------------
		
		PlayerPrefsX.SetBool("levelowned" + 1, true);
		PlayerPrefsX.SetBool("levelowned" + 2, true);
		PlayerPrefsX.SetBool("levelowned" + 3, true);
		PlayerPrefsX.SetBool("levelowned" + 4, true);
		
		// -------------------
		// -- Game Unlocked --
		// -------------------
		
		PlayerPrefsX.SetBool("fullgame", true);
	}
	
	public bool GetGameUnlocked()
	{
		return PlayerPrefsX.GetBool("fullgame");	
	}

	public void OnLoadGameLevel()
	{
		// Entry point for UI events, since a coroutine cannot be hooked up directly.
		StartCoroutine(LoadGameLevel());
	}
	
	IEnumerator LoadGameLevel()
	{
		// Waits two seconds before switching; a GameLevel outside 1 to 4 loads nothing.
		yield return new WaitForSeconds(2);
		
		// The mapping is not in order: 2 loads Scene_4, 3 loads Scene_2 and 4 loads Scene_3.
		switch(GetGameLevel())
		{
			case 1:
				Application.LoadLevel("Scene_1");
				break;
				
			case 2:
				Application.LoadLevel("Scene_4");
				break;
				
			case 3:
				Application.LoadLevel("Scene_2");
				break;
				
			case 4:
				Application.LoadLevel("Scene_3");
				break;
		}
		
		yield return null;
	}
	
	public void LoadByLevelNumber(int levelNumber, GameObject button)
	{
		// Loads only when GetGameLevelUnLocked returns false; otherwise it plays the locked clip.
		if(!C_HUDLevels.I.GetGameLevelUnLocked(levelNumber))
		{
			AudioManager.I.PlayAudios(new VolumeTween[] {A_CLIPButton.I.VT});
			// For example, levelNumber 2 sets GameLevel to 3, and build index 3 is then loaded.
			this.GameLevel = levelNumber + 1;
			
			C_HUDShowLevel.I.SetGameLevel(this.GameLevel);
		
			Application.LoadLevel(this.GameLevel);
			UIManager.I.FadeOutContainers(new PanelTween[] {C_HUDLevels.I.PT, C_HUDGameOver.I.PT, C_HUDTitleLogo.I.PT});	
			UIManager.I.FadeInContainers(new PanelTween[] {C_HUDCountDown.I.PT, C_HUDShowLevel.I.PT, C_HUDShowBestStreak.I.PT, C_HUDVolumeOnOff.I.PT});
			// The countdown coroutine runs on this persistent manager, so it continues after the
			// scene load.
			StartCoroutine(C_HUDCountDown.I.OnStartCountDown());
		}
		else
		{
			AudioManager.I.PlayAudios(new VolumeTween[] {A_CLIPLevelLocked.I.VT});
		}
	}
}

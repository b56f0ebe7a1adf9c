/*
 * Builds the menu scene as four inactive roots: the UI with GameManager, the audio, the critter
 * stand, and the world; the player is built as a fifth, inactive root. Make creates a root
 * inactive or attaches a child to its parent, so no script runs Awake while its fields are still
 * being wired. Build then records build index 2 and activates the roots in array order, which
 * sends Awake and OnEnable. Finally it runs one frame, which sends Start and the first Update.
 * Panels and audio sources are created for every type whose name starts with C_HUD or A_CLIP, and
 * Panel looks the panels up again by type.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds in code the menu scene that Unity would load, every script of src/ in it, each inspector
/// field wired; art and sound are blank placeholders (named clips with a length, no data).
/// </summary>
public static class Scene
{
	/// <summary>
	/// Only these panels stay visible; every other C_HUD panel starts with alpha 0 and its widget
	/// disabled.
	/// </summary>
	static readonly string[] visiblePanels = { "C_HUDTitleLogo", "C_HUDStart" };

	// Loads the scene as build index 2 and runs its first frame.
	public static void Build()
	{
		// The UI is built first because BuildCritters needs the GameManager on UIRoot.
		GameObject ui = BuildUI();
		GameObject[] roots = { ui, BuildAudio(), BuildCritters(ui.GetComponent<GameManager>()), BuildPlayer(), BuildWorld() };
		// The level is recorded before activation, so Awake and OnEnable already see
		// Application.loadedLevel as 2.
		Application.LoadLevel(2);
		// The scripts of each root wake before the next root is active, so an Awake that uses Find
		// to reach a later root gets null.
		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
		// This first frame gives every live script its Start and then its Update.
		Host.Frame();
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		// A root starts inactive, and a child inherits its root's inactivity once it is parented,
		// so AddComponent below does not wake scripts yet.
		if (parent == null)
		{
			go.SetActive(false);
		}
		else
		{
			go.transform.parent = parent.transform;
		}
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// T is added after the listed components, so those components already exist when T is added.
	/// </summary>
	static T Add<T>(string name, GameObject parent, params Type[] components) where T : Component
	{
		return Make(name, parent, components.Concat(new[] { typeof(T) }).ToArray()).GetComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A hidden child stays inactive when its root is activated, so Find cannot reach it and its
	/// scripts do not wake.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject BuildUI()
	{
		GameObject ui = Make("UIRoot", null, typeof(UIManager));
		GameManager gm = ui.AddComponent<GameManager>();
		// Sorting by name keeps the child order fixed however the assembly lists its types.
		foreach (Type type in typeof(GameManager).Assembly.GetTypes().Where(t => t.Name.StartsWith("C_HUD")).OrderBy(t => t.Name))
		{
			// Each panel is a direct child of UIRoot named after its type, carrying PanelTween,
			// the panel script and a UIWidget.
			UIWidget widget = Add<UIWidget>(type.Name, ui, typeof(PanelTween), type);
			if (!visiblePanels.Contains(type.Name))
			{
				widget.alpha = 0;
				widget.enabled = false;
			}
		}
		C_HUDLevelSelect levelSelect = Panel<C_HUDLevelSelect>(ui);
		levelSelect.levelBorder = Make("LevelBorder", levelSelect.gameObject, typeof(UISprite)).transform;
		// The chained assignment makes the level-select panel and GameManager share the same lock
		// objects.
		levelSelect.level3Lock = gm.iceLevelLock = Make("Level3Lock", levelSelect.gameObject, typeof(UISprite));
		levelSelect.level4Lock = gm.desertLevelLock = Make("Level4Lock", levelSelect.gameObject, typeof(UISprite));
		levelSelect.lockedLabel = Hidden(Label("LevelLocked", levelSelect.gameObject, "Locked").gameObject);

		C_HUDCharacterSelect characterSelect = Panel<C_HUDCharacterSelect>(ui);
		characterSelect.islandSign = Make("IslandSign", characterSelect.gameObject, typeof(UISprite));
		characterSelect.lockedLabel = Hidden(Label("CharacterLocked", characterSelect.gameObject, "Locked").gameObject);

		C_HUDShowLevel showLevel = Panel<C_HUDShowLevel>(ui);
		showLevel.childGameLevelDigits = Label("LevelDigits", showLevel.gameObject, "1");
		C_HUDShowBestStreak streak = Panel<C_HUDShowBestStreak>(ui);
		streak.gameStreakDigit = Label("BestStreakDigit", streak.gameObject, "0");
		streak.gameObject.AddComponent<Animation>().clip = new AnimationClip("Pulse", 0.5f);
		Label("MessageText", Panel<C_HUDMessages>(ui).gameObject, "");

		C_HUDTutorial tutorial = Panel<C_HUDTutorial>(ui);
		tutorial.lineSprite = Make("Line", tutorial.gameObject, typeof(UISprite));
		tutorial.handTween = Add<TweenPosition>("Hand", tutorial.gameObject, typeof(UISprite));
		tutorial.handTween.to = new Vector3(0, -100, 0);
		C_HUDVolumeOnOff volume = Panel<C_HUDVolumeOnOff>(ui);
		volume.offSprite = Make("VolumeOff", volume.gameObject, typeof(UISprite));

		GameObject countDown = Panel<C_HUDCountDown>(ui).gameObject;
		// This creates Number1 to Number3, each fading in from alpha 0 and shrinking from scale 2.
		for (int i = 1; i <= 3; i++)
		{
			UILabel number = Label("Number" + i, countDown, i.ToString());
			number.gameObject.AddComponent<TweenAlpha>().from = 0;
			number.gameObject.AddComponent<TweenScale>().from = new Vector3(2, 2, 2);
		}

		GameObject levels = Panel<C_HUDLevels>(ui).gameObject;
		// Tab 0 holds Button-0 to Button-3 and tab 1 holds Button-4 to Button-7, and each button
		// has four sprite children.
		for (int tab = 0; tab < 2; tab++)
		{
			GameObject page = Make("Tab" + tab, levels, typeof(TabContents), typeof(UIToggle));
			page.GetComponent<UIToggle>().enabled = false;
			for (int level = tab * 4; level < tab * 4 + 4; level++)
			{
				GameObject button = Make("Button-" + level, page, typeof(UIButton), typeof(UISprite), typeof(LevelButton));
				foreach (string sprite in new[] { "Sprite", "Sprite-1", "Sprite-2", "Sprite-3" })
				{
					Make(sprite, button, typeof(UISprite));
				}
			}
		}
		return ui;
	}

	static T Panel<T>(GameObject ui) where T : Component
	{
		// First throws InvalidOperationException if no direct child carries T.
		return ui.transform.Children.Select(t => t.GetComponent<T>()).First(c => c != null);
	}

	static GameObject BuildAudio()
	{
		GameObject audio = Make("Audio", null, typeof(AudioManager));
		foreach (Type type in typeof(AudioManager).Assembly.GetTypes().Where(t => t.Name.StartsWith("A_CLIP")).OrderBy(t => t.Name))
		{
			// The clip name drops the first six characters, the length of "A_CLIP"; for example, a
			// type A_CLIPClick gets a clip named "Click".
			Add<AudioSource>(type.Name, audio, type).clip = new AudioClip(type.Name.Substring(6), 0.5f);
		}
		return audio;
	}

	static GameObject BuildCritters(GameManager gm)
	{
		CharacterSelect stand = Add<CharacterSelect>("Critters", null);
		gm.menuCritters = stand.gameObject;
		stand.targets = new Transform[4];
		stand.lookSpots = new Transform[4];
		stand.cMoveTos = new CharacterSelectMoveTo[4];
		for (int i = 0; i < 4; i++)
		{
			// The four slots lie 90 degrees apart around the vertical axis, 3 units from the
			// origin; slot 0 is at (0, 0, -3).
			Vector3 slot = Quaternion.AngleAxis(90 * i, Vector3.up) * new Vector3(0, 0, -3);
			stand.targets[i] = Make("Slot" + i, stand.gameObject).transform;
			stand.targets[i].position = slot;
			stand.lookSpots[i] = Make("Look" + i, stand.gameObject).transform;
			// Each look spot is 5 units further along -z than its slot; for slot 0 that is (0, 0,
			// -8).
			stand.lookSpots[i].position = slot + new Vector3(0, 0, -5);

			CharacterSelectMoveTo critter = Add<CharacterSelectMoveTo>("Critter" + i, stand.gameObject, typeof(Animation), typeof(AudioSource));
			critter.transform.position = slot;
			critter.myID = i;
			critter.lockIcon = Make("Lock" + i, critter.gameObject, typeof(UISprite));
			// Only critters 1 and 2 start with their lock shown, and those icons become
			// GameManager's owlLock and dogLock below.
			critter.lockIcon.SetActive(i == 1 || i == 2);
			critter.idleAnim = new AnimationClip("Idle", 1);
			critter.walkAnim = new AnimationClip("Walk", 1);
			critter.successAnim = new AnimationClip("Success", 1);
			critter.talkAnim = new AnimationClip("Talk", 1.5f);
			foreach (AnimationClip clip in new[] { critter.idleAnim, critter.walkAnim, critter.successAnim, critter.talkAnim })
			{
				// Each clip is registered under its own name, so it can be played by that name.
				critter.animation.AddClip(clip, clip.name);
			}
			critter.talkClip = new[] { new AudioClip("Hello" + i, 1), new AudioClip("Hey" + i, 1) };
			critter.selectClip = new AudioClip("Select" + i, 1);
			stand.cMoveTos[i] = critter;
		}
		gm.owlLock = stand.cMoveTos[1].lockIcon;
		gm.dogLock = stand.cMoveTos[2].lockIcon;
		return stand.gameObject;
	}

	static GameObject BuildPlayer()
	{
		GameObject player = Make("Player", null, typeof(InGameScriptCS), typeof(ControllerScriptCS));
		// The tag lets FindGameObjectWithTag("Player") find this object once it is active.
		player.tag = "Player";
		Add<AudioClips>("PlayerSounds", player, typeof(AudioSource)).sndClips = new[] { new AudioClip("Jump1", 0.3f), new AudioClip("Jump2", 0.3f), new AudioClip("Jump3", 0.3f) };
		Make("PlayerFrontCollider", player, typeof(BoxCollider));
		return player;
	}

	static GameObject BuildWorld()
	{
		GameObject world = Make("World", null);
		Make("Jump", world, typeof(BoxCollider), typeof(JumpActivator)).transform.position = new Vector3(0, 0, 10);
		Make("GameControl", world, typeof(GameControl));

		PreLoader preLoader = Add<PreLoader>("PreLoader", world);
		preLoader.CurrentBuildDevice = PreLoader.DeviceType.Mobile;
		preLoader.progressTitle = Label("ProgressTitle", preLoader.gameObject, "Loading");
		preLoader.progressPercent = Label("ProgressPercent", preLoader.gameObject, "0 %");
		preLoader.progressBar = Add<UISlider>("ProgressBar", preLoader.gameObject);
		Add<SkipAppScene>("SkipAppScene", world).sceneTo = "Scene_Start";
		Add<LoadAppScene>("LoadAppScene", world);

		Camera main = Add<Camera>("MainCamera", world);
		main.gameObject.tag = "MainCamera";
		main.transform.position = new Vector3(0, 0, -10);
		UIViewport viewport = Add<UIViewport>("ViewportCamera", world);
		viewport.topLeft = Make("TopLeft", world).transform;
		viewport.topLeft.position = new Vector3(-2, 2, 0);
		viewport.bottomRight = Make("BottomRight", world).transform;
		viewport.bottomRight.position = new Vector3(2, -1, 0);

		Make("Water", world, typeof(Renderer), typeof(UVScroller));
		Make("Clouds", world, typeof(Renderer), typeof(UVScrollerXY)).GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.2f, 0.1f));
		// Pole is a child of World, and Flag is a child of Pole.
		Make("Flag", Make("Pole", world), typeof(LockRotating));
		Add<ForceLocalScale>("Sign", world).newLocalScale = new Vector3(2, 2, 2);
		Make("Light", world, typeof(Light), typeof(SoftenerSampleProLightToggler));
		Add<SoftenerSampleQualitySettings>("Quality", world).ShadowCascades = 2;
		Add<ActorPatrol>("Patrol", world).points = new[] { Make("Point0", world).transform, Make("Point1", world).transform };
		InspectorNotes notes = Add<InspectorNotes>("Notes", world);
		notes.descriptionText = "The menu scene, built in code.";
		notes.todoStrings.Add("Scenes 1 to 4 and Scene_Start are not built here.");
		return world;
	}
}

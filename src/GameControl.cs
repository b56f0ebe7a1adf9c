/*
 * Holds game control helpers. SwapOutCharacters reruns the player controller's Start, and
 * SwapOutLevels loads the scene that matches GameManager's current level.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {
	
	private ControllerScriptCS hControllerScriptCS;


	void Start() {
		hControllerScriptCS = GameObject.Find ("Player").GetComponent<ControllerScriptCS>();
	}
		
	
	public void SwapOutCharacters() {
		hControllerScriptCS.Start ();
	}
	
	public void SwapOutLevels() {
		// Only levels 1 to 3 map to a scene, so any other value loads nothing.
		switch (GameManager.I.GameLevel) {
			case 1:
				Application.LoadLevel("Scene_1");
				break;
			case 2:
				Application.LoadLevel("Scene_2");
				break;
			case 3:
				Application.LoadLevel("Scene_3");
				break;
		}
	}
}

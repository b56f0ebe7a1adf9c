/*
 * Switches between panels. Thin wrappers fade given panels in or out. LastWindows is a stack of
 * panel groups saved by ContainersToGoBackToLater. GoBack fades out every PanelTween in the scene,
 * then fades in the most recently saved group.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIManager : MonoBehaviour {	
	
	public static UIManager I = null;
	
	public List<List<PanelTween>> LastWindows = new List<List<PanelTween>>();

	void OnEnable() {
		I = this;
	}

	public void GoBack() {
		// With an empty stack there is nothing to restore, so no panel fades.
		if (LastWindows.Count <= 0) return;
		
		//hide all windows
		foreach(PanelTween pt in FindObjectsOfType(typeof(PanelTween)))
		{
			pt.FadeContainerOut();
		}
		
		//fade in from stack while popping
		foreach(PanelTween pt in LastWindows[LastWindows.Count-1])
		{
			Debug.Log("Dequeing to " + pt.name + " with new index " + LastWindows.Count);
			pt.FadeContainerIn();
			
		}
		// The group is popped after it fades in. If groups A then B are saved, GoBack shows B and
		// a second GoBack shows A.
		LastWindows.RemoveAt(LastWindows.Count-1);
	}

	public void ContainersToGoBackToLater (params PanelTween[] panelTween) {
		LastWindows.Add(panelTween.ToList());
	}
	
	public void FadeInContainers(params PanelTween[] panels) {			
		foreach(PanelTween pt in panels) pt.FadeContainerIn();
	}

	
	public void FadeOutContainerWithTime(PanelTween panel, float fadeTime) {
		panel.FadeContainerOutWithTime (fadeTime);
	}
	
	public void FadeOutContainers(params PanelTween[] panels) {
		foreach(PanelTween pt in panels) pt.FadeContainerOut();
	}
	
	public void FadeOutAllContainers() {
		foreach(PanelTween pt in FindObjectsOfType(typeof(PanelTween)).Cast<PanelTween>()) pt.FadeContainerOut();
	}
}

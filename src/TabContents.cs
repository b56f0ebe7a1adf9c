using UnityEngine;

/// <summary>
/// Marker used only to find the tab pages.
/// </summary>
public class TabContents : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

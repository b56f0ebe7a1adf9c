/*
 * When skipScene is set, sceneTo loads as soon as the object starts; otherwise nothing happens.
 */
using UnityEngine;

public class SkipAppScene : MonoBehaviour {
	
	public bool skipScene = false;
	public string sceneTo;
	
	void Start ()
	{
		if(skipScene)
		{
			Application.LoadLevel(sceneTo);
		}
	}
}

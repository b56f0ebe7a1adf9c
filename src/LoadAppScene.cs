/*
 * Loads the scene named sceneToLoad, either at once or after delayAmount seconds through a
 * coroutine, and can also quit the application.
 */
using UnityEngine;
using System.Collections;

public class LoadAppScene : MonoBehaviour 
{
	public bool loadWithDelay = false;
	public string sceneToLoad = "SlotPlay";
	public float delayAmount = 1;
	
	public void OnLoadLevel()
	{
		if(loadWithDelay)
		{
			StartCoroutine(OnLoadWithDelay());
		}
		else
		{
			Application.LoadLevel(sceneToLoad);
		}
	}
	
	IEnumerator OnLoadWithDelay()
	{
		yield return new WaitForSeconds(delayAmount);
		Application.LoadLevel(sceneToLoad);
	}	
	
	public void OnQuitApplication()
	{
		Application.Quit();	
	}
}

/*
 * Publishes this object's VolumeTween through the static I; the last enabled instance wins, and it
 * survives scene loads.
 */
using UnityEngine;

[RequireComponent(typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPButton : MonoBehaviour 
{
	[HideInInspector]
	public VolumeTween VT;
	
	public static A_CLIPButton I = null;
	
	private void OnEnable()
	{
		I = this;
		DontDestroyOnLoad (this);
		VT = GetComponent<VolumeTween>();
	}

}

/*
 * Exposes this persistent object's VolumeTween through the static I, which the most recently
 * enabled instance overwrites.
 */
using UnityEngine;

[RequireComponent(typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPActivate : MonoBehaviour 
{
	[HideInInspector]
	public VolumeTween VT;
	
	public static A_CLIPActivate I = null;
	
	private void OnEnable()
	{
		I = this;
		DontDestroyOnLoad (this);
		VT = GetComponent<VolumeTween>();
	}

}

/*
 * Keeps this object across scene loads and exposes its VolumeTween through the static I, last
 * enabled instance winning.
 */
using UnityEngine;

[RequireComponent(typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPLevelLocked : MonoBehaviour 
{
	[HideInInspector]
	public VolumeTween VT;
	
	public static A_CLIPLevelLocked I = null;
	
	private void OnEnable()
	{
		I = this;
		DontDestroyOnLoad (this);
		VT = GetComponent<VolumeTween>();
	}

}

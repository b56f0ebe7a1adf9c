using UnityEngine;

/// <summary>
/// Global handle to the countdown sound's VolumeTween; last enabled instance wins I, persists
/// across loads.
/// </summary>
[RequireComponent(typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPCountDown : MonoBehaviour 
{
	[HideInInspector]
	public VolumeTween VT;
	
	public static A_CLIPCountDown I = null;
	
	private void OnEnable()
	{
		I = this;
		DontDestroyOnLoad (this);
		VT = GetComponent<VolumeTween>();
	}

}

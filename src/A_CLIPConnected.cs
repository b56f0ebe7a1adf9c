using UnityEngine;

[RequireComponent(typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPConnected : MonoBehaviour 
{
	[HideInInspector]
	public VolumeTween VT;
	
	public static A_CLIPConnected I = null;
	
	private void OnEnable()
	{
		I = this;
		DontDestroyOnLoad (this);
		VT = GetComponent<VolumeTween>();
	}

}

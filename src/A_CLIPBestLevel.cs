using UnityEngine;

[RequireComponent(typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPBestLevel : MonoBehaviour 
{
	[HideInInspector]
	public VolumeTween VT;
	
	public static A_CLIPBestLevel I = null;
	
	private void OnEnable()
	{
		I = this;
		DontDestroyOnLoad (this);
		VT = GetComponent<VolumeTween>();
	}

}

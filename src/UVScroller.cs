/*
 * Scrolls the main and bump textures vertically by the same offset; horizontally, the main texture
 * moves at one tenth of it and the bump map at minus one seventh.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour 
{
	public float scrollSpeed = 0.1f;
	
	void Update () 
	{
		float offset = Time.time * scrollSpeed;
		
		renderer.material.SetTextureOffset("_BumpMap", new Vector2(offset / -7, offset));
		// For example, speed 0.1 at 10 seconds gives offset 1, so the main texture is at (0.1, 1)
		// and the bump map at about (-0.143, 1).
		renderer.material.SetTextureOffset("_MainTex", new Vector2(offset / 10, offset));
		
	}
}

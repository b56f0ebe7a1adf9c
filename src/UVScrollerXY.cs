/*
 * Scrolls the main and bump textures together at separate X and Y speeds, starting from the main
 * texture's offset saved in Start, so an authored offset is kept.
 */
using UnityEngine;

public class UVScrollerXY : MonoBehaviour
{
    private float origOffsetX;
    private float origOffsetY;

    public float scrollSpeedX = 0.1f;
    public float scrollSpeedY = 0.1f;

    private void Update()
    {
        // The offset grows with time since startup; for example, speed 0.1 at 5 seconds adds 0.5
        // to the saved offset.
        float offsetX = Time.time * scrollSpeedX + origOffsetX;
        float offsetY = Time.time * scrollSpeedY + origOffsetY;

        renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
        renderer.material.SetTextureOffset("_BumpMap", new Vector2(offsetX, offsetY));
    }

    private void Start()
    {
        // Both textures start from the main texture's offset, so any separate bump map offset is
        // replaced.
        origOffsetX = renderer.material.GetTextureOffset("_MainTex").x;
        origOffsetY = renderer.material.GetTextureOffset("_MainTex").y;
    }
}

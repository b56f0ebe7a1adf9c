/*
 * Fits this camera's viewport to the screen rectangle spanned by two world-space corner
 * transforms, as seen by the source camera. It scales the orthographic size with that rectangle's
 * height. Runs in edit mode too and recomputes every LateUpdate.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	private Camera mCam;

	private void Start ()
	{
		mCam = camera;
		// Falls back to the main camera when no source is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}	

	private void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Normalizes to 0..1 viewport units, with screen y growing upward so bottom-right
			// supplies the y. On 800x600, corners at (200,450) and (600,150) give (0.25, 0.25,
			// 0.5, 0.5).
			Rect cameraRect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x)/ Screen.width, (tl.y - br.y)/ Screen.height);
			float orthoSize = fullSize * cameraRect.height;
			
			// Assigns only on change, so camera properties are not rewritten every frame.
			if (cameraRect != mCam.rect) mCam.rect = cameraRect;
			if (mCam.orthographicSize != orthoSize) mCam.orthographicSize = orthoSize;
		}
	}
}

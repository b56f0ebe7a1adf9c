/*
 * Static helpers that cast a ray straight down, up to 100 units, from a transform. They return the
 * position above the hit point where a collider would rest on the surface. On a miss they return
 * Vector3.zero and log, so callers must treat zero as no surface. The four-argument overload hits
 * only layer 9 and can tilt the transform to the surface.
 */
using UnityEngine;

public class ColliderHelper : MonoBehaviour
{
	public static Vector3 PlaceCharacterControllerOnSurface(Transform TFM, CharacterController cController)
	{
		RaycastHit hit;
		Vector3 placeReturn = Vector3.zero;
		if(Physics.Raycast(TFM.position, -Vector3.up, out hit, 100f))
		{
			// Adds half the height minus the center offset so the controller's bottom meets the
			// hit; hit y 2, height 2, center y 0 gives y 3.
			float yRef = hit.point.y + cController.height / 2 - cController.center.y;
			placeReturn  = new Vector3(TFM.position.x, yRef, TFM.position.z);
		}

		// A genuine placement at the world origin is also reported as a miss.
		if (placeReturn.Equals (Vector3.zero))
			Debug.Log ("No hit point returned");
		
		return placeReturn;
	}

	public static Vector3 PlacePrimitiveColliderOnSurface(Transform TFM, Collider pCollider, float pColliderOffset)
	{
		RaycastHit hit;
		Vector3 placeReturn = Vector3.zero;
		if(Physics.Raycast(TFM.position, -Vector3.up, out hit, 100f))
		{
			// Adds the full world-space bounds height plus the offset; hit y 0, bounds height 1,
			// offset 0.5 gives y 1.5.
			float yRef = hit.point.y + (pCollider.bounds.size.y + pColliderOffset);
			placeReturn  = new Vector3(TFM.position.x, yRef, TFM.position.z);
		}

		if (placeReturn.Equals (Vector3.zero))
			Debug.Log ("ColliderHelper: No hit point returned");
		
		return placeReturn;
	}

	public static Vector3 PlacePrimitiveColliderOnSurface(Transform TFM, Collider pCollider, float pColliderOffset, bool snapToAngle)
	{
		RaycastHit hit;
		Vector3 placeReturn = Vector3.zero;
		// The mask 1 << 9 restricts the ray to layer 9.
		if(Physics.Raycast(TFM.position, -Vector3.up, out hit, 100f, 1 << 9))
		{
			if(snapToAngle)
				TFM.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);

			float yRef = hit.point.y + (pCollider.bounds.size.y + pColliderOffset);
			placeReturn  = new Vector3(TFM.position.x, yRef, TFM.position.z);
		}

		if (placeReturn.Equals (Vector3.zero))
			Debug.Log ("ColliderHelper: No hit point returned");
		
		return placeReturn;
	}
}

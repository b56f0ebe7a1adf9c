// Stand-in for the Unity engine: box colliders, character controllers, collisions and raycasts.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			// Unlike Unity, the bounds ignore rotation and parent scale, and center is added
			// unscaled; Unity's bounds are the world box around the rotated, scaled collider.
			get { return new Bounds(transform.position + center, Vector3.Scale(size, transform.localScale)); }
		}
	}

	public class CharacterController : Collider
	{
		public float height = 2;
		public float radius = 0.5f;
		public Vector3 center = Vector3.zero;

		public override Bounds bounds
		{
			get { return new Bounds(transform.position + center, new Vector3(2 * radius, height, 2 * radius)); }
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			// The default mask here is every layer, unlike Unity, whose default skips the Ignore
			// Raycast layer.
			return Raycast(origin, direction, out hitInfo, distance, ~0);
		}

		// Nearest hit first among enabled colliders on active objects of the masked layers; a ray
		// that starts inside a box does not hit it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			direction = direction.normalized;
			foreach (Collider c in ((Collider[])Object.FindObjectsOfType(typeof(Collider))).Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0))
			{
				RaycastHit hit;
				if (Intersect(origin, direction, c.bounds, out hit) && hit.distance <= distance && hit.distance < hitInfo.distance)
				{
					hit.collider = c;
					hitInfo = hit;
				}
			}
			return hitInfo.collider != null;
		}

		// The slab test: the entering face gives the point and normal.
		private static bool Intersect(Vector3 origin, Vector3 direction, Bounds box, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
			float enter = 0, exit = float.MaxValue;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > enter)
				{
					enter = Math.Min(t1, t2);
					axis = i;
				}
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (axis < 0 || enter > exit)
			{
				return false;
			}
			float[] n = new float[3];
			n[axis] = -Math.Sign(d[axis]);
			hit.normal = new Vector3(n[0], n[1], n[2]);
			hit.point = origin + direction * enter;
			hit.distance = enter;
			return true;
		}
	}
}

/*
 * Pins the object's local scale to newLocalScale and reapplies it in any frame where something
 * else has changed it.
 */
using UnityEngine;

public class ForceLocalScale : MonoBehaviour {

	public Vector3 newLocalScale;

	void Start() {
		transform.localScale = newLocalScale;
	}

	void Update() {
		if (transform.localScale != newLocalScale) {
			transform.localScale = newLocalScale;
		}
	}
}

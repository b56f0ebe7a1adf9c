using UnityEngine;

/// <summary>
/// Reapplies the Start rotation every frame, cancelling rotation inherited from a parent.
/// </summary>
public class LockRotating : MonoBehaviour {

	Vector3 myAngles;
	// Use this for initialization
	void Start ()
	{
		myAngles = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update ()
	{		
		transform.eulerAngles = myAngles;

	}
}

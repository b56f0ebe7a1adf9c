/*
 * Stores an inspector-assigned array of point transforms; its Start and Update contain no code.
 */
using UnityEngine;

public class ActorPatrol : MonoBehaviour 
{
	public Transform[] points;

	private void Start()
	{
		
	}
	
	private void Update()
	{
		
	}
}

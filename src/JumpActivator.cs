/*
 * Makes the tagged Player jump and plays a jump sound, either when J is pressed or on the first
 * collision with the object named PlayerFrontCollider.
 */
using UnityEngine;

public class JumpActivator : MonoBehaviour
{
    private ControllerScriptCS hControllerScriptCS;

    private void Start()
    {
        hControllerScriptCS = GameObject.FindGameObjectWithTag("Player").GetComponent<ControllerScriptCS>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
            ActivateJump();
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "PlayerFrontCollider")
        {
            // Turning off this collider lets the collision trigger the jump only once.
            collider.enabled = false;
			ActivateJump();
        }
    }

    public void ActivateJump()
    {
        hControllerScriptCS.bJumpFlag = true;
		hControllerScriptCS.PlayRandomJumpSound();
    }
}

/*
 * Adds an instant upward velocity of jumpPower to anything entering this trigger.
 */
using UnityEngine;

public class jumper : MonoBehaviour 
{
public float jumpPower;
	public void OnTriggerEnter (Collider col) 
	{
		col.rigidbody.AddForce(Vector3.up * jumpPower, ForceMode.VelocityChange);
	}
}

/*
 * Sets the shared game.isInHole flag when any collider enters this trigger.
 */
using UnityEngine;

public class hole : MonoBehaviour 
{
	public void OnTriggerEnter (Collider col) 
	{
		game.isInHole = true;
	}
}

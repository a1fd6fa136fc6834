/*
 * Moves a body entering this trigger to a random object tagged portalexit, clearing its velocity
 * and launching it along that exit's forward direction.
 */
using UnityEngine;

public class portal : MonoBehaviour {
	
	public float portalSpeed;
	
	public void OnTriggerEnter (Collider col) {
			
		Vector3 desforce;
		GameObject[] exits = null;
		int randomexit;
		Vector3 exitpos = Vector3.zero;
		exits = GameObject.FindGameObjectsWithTag("portalexit");
		if(exits.Length > 0)
		{
			
			// Int Random.Range excludes the maximum, so any index 0..Length-1 can be picked.
			randomexit= Random.Range(0,exits.Length);

			exitpos= exits[randomexit].transform.position;
			desforce = exits[randomexit].transform.forward;
			col.rigidbody.velocity = Vector3.zero;
			col.transform.position = exitpos + new Vector3(0,0.2f,0);
			col.rigidbody.AddForce(desforce * portalSpeed, ForceMode.VelocityChange);
		}
	}
}

/*
 * Draws the editor icon named by gizmoname at this object's position.
 */
using UnityEngine;

public class gizmoscript : MonoBehaviour {
	public string gizmoname;
	
	public void OnDrawGizmos() {
		Gizmos.DrawIcon(transform.position, gizmoname );
	}
}

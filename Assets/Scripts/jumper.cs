using UnityEngine;

public class jumper : MonoBehaviour 
{
public float jumpPower;
	public void OnTriggerEnter (Collider col) 
	{
		Vector3 upForce;
		upForce = new Vector3(0, 1, 0);
		col.rigidbody.AddForce(upForce * jumpPower, ForceMode.VelocityChange);
	}
}

/*
 * Each physics step adds torque that turns the body's up toward world up, aiming from the up
 * predicted by its current spin.
 */
using UnityEngine;

public class HoverStabilizer : MonoBehaviour {
	
	public float stability = 0.3f;
	public float speed = 2.0f;
	
	void FixedUpdate () 
	{
		Vector3 predictedUp = Quaternion.AngleAxis(rigidbody.angularVelocity.magnitude * Mathf.Rad2Deg * stability / speed, rigidbody.angularVelocity) * transform.up;
		Vector3 turningTorque = Vector3.Cross(predictedUp, Vector3.up);
		rigidbody.AddTorque(turningTorque * speed * speed);
	
	}
}

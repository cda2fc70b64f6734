/*
 * Keeps a rigidbody floating above the ground on four spring-damper forces, one at each bottom
 * corner of a length by width by height box. Each physics step first aligns the body with the
 * ground normal under its centre while keeping its heading. It then pulls the body vertically
 * toward the Map object. Finally it pushes up at each corner whose downward ray finds ground
 * closer than hoverHeight.
 */
using UnityEngine;

public class Hover : MonoBehaviour {

	public Transform planet;
	public float length = 5.0f;
	public float width = 5.0f;
	public float height = 3.0f;
	public float hoverHeight = 2.0f;
	public float springiness = 400.0f;
	public float damping = 100.0f;
	public float maxDistanceCutoff = 10.0f;
	public float gravity = 9.8f;
	
	// Use this for initialization
	void Start () {
		// Start overwrites any planet assigned in the Inspector with the transform of the object
		// tagged Map.
		planet = GameObject.FindGameObjectWithTag("Map").transform;
	}
	
	// Runs once per physics step, so the forces do not depend on the frame rate.
	void FixedUpdate () {
		// All spin is cleared each step, so orientation comes only from the realignment below and
		// the corner forces.
		rigidbody.angularVelocity = new Vector3(0, 0, 0);

		RaycastHit groundHit;
		if(Physics.Raycast(transform.position, Vector3.down, out groundHit))
		{
			// The heading is kept, pitch and roll are cleared, and the body is then tilted by the
			// rotation from world up to the ground normal, so its up follows the surface.
			float yaw = transform.eulerAngles.y;
			transform.up = groundHit.normal;
			transform.rotation = Quaternion.Euler(0, yaw, 0);
			Quaternion tilt = Quaternion.FromToRotation (Vector3.up, groundHit.normal);
			transform.rotation = tilt * transform.rotation;
		}
		
		// Only the vertical part of the pull toward the map's position is kept. For example, with
		// the map 3 below and 4 across, the normalized y is -0.6, giving a force of -5.88 when
		// gravity is 9.8.
		Vector3 gravityNormal = (planet.position - transform.position).normalized * gravity;
		gravityNormal.x = 0;
		gravityNormal.z = 0;
		rigidbody.AddForce(gravityNormal);
		
		// These are the bottom corners in local space, at x = ±width/2 and z = ±length/2. The
		// corners named right sit at negative local x.
		Vector3 frontRight = transform.TransformPoint(-width / 2, -height / 2, length / 2);
		Vector3 frontLeft  = transform.TransformPoint( width / 2, -height / 2, length / 2);
		Vector3 backRight  = transform.TransformPoint(-width / 2, -height / 2, -length / 2);
		Vector3 backLeft   = transform.TransformPoint( width / 2, -height / 2, -length / 2);
		
		// Rays are cast along the negative of the body's local up.
		Vector3 up = transform.TransformDirection(Vector3.up);
		
		RaycastHit frontRightHit;
		bool frontRightGround = Physics.Raycast(frontRight, -up, out frontRightHit);
		RaycastHit frontLeftHit;
		bool frontLeftGround = Physics.Raycast(frontLeft, -up, out frontLeftHit);
		RaycastHit backRightHit;
		bool backRightGround = Physics.Raycast(backRight, -up, out backRightHit);
		RaycastHit backLeftHit;
		bool backLeftGround = Physics.Raycast(backLeft, -up, out backLeftHit);
		
		// Scaling by this vector keeps only the local-y part of a corner's velocity, times
		// damping.
		Vector3 upDamping = new Vector3(0, damping, 0);
		
		// The damping term is the corner's speed along the body's up, times damping, expressed
		// back in world space. For example, a corner rising at 0.5 with damping 100 gives 50, and
		// this is subtracted from that corner's force.
		Vector3 frontRightHoverForce = transform.TransformDirection(Vector3.Scale(transform.InverseTransformDirection(
			rigidbody.GetPointVelocity(frontRight)), upDamping));
		Vector3 frontLeftHoverForce = transform.TransformDirection(Vector3.Scale(transform.InverseTransformDirection(
			rigidbody.GetPointVelocity(frontLeft)), upDamping));
		Vector3 backRightHoverForce = transform.TransformDirection(Vector3.Scale(transform.InverseTransformDirection(
			rigidbody.GetPointVelocity(backRight)), upDamping));
		Vector3 backLeftHoverForce = transform.TransformDirection(Vector3.Scale(transform.InverseTransformDirection(
			rigidbody.GetPointVelocity(backLeft)), upDamping));
		
		Vector3 frontRightFinalHover = new Vector3();
		Vector3 frontLeftFinalHover = new Vector3();
		Vector3 backRightFinalHover = new Vector3();
		Vector3 backLeftFinalHover = new Vector3();
		
		// A corner pushes only if its ray hits ground, above y = -1 and closer than hoverHeight;
		// otherwise its force stays zero.
		if(frontRightGround && frontRightHit.point.y > -1.0f) {
			if(frontRightHit.distance < hoverHeight) {
				// The spring term pushes in proportion to how far the corner is inside
				// hoverHeight. For example, a distance of 1.5 with hoverHeight 2 and springiness
				// 400 gives 200 along up. A quarter of gravity is taken off at each corner, so the
				// four corners together account for one full gravity.
				frontRightFinalHover = -up * gravity / 4 + up * (hoverHeight - frontRightHit.distance) * springiness - frontRightHoverForce;
			}
		}
		if(frontLeftGround && frontLeftHit.point.y > -1.0f) {
			if(frontLeftHit.distance < hoverHeight) {
				frontLeftFinalHover = -up * gravity / 4 + up * (hoverHeight - frontLeftHit.distance) * springiness - frontLeftHoverForce;
			}
		}
		if(backRightGround && backRightHit.point.y > -1.0f) {
			if(backRightHit.distance < hoverHeight) {
				backRightFinalHover = -up * gravity / 4 + up * (hoverHeight - backRightHit.distance) * springiness - backRightHoverForce;
			}
		}
		if(backLeftGround && backLeftHit.point.y > -1.0f) {
			if(backLeftHit.distance < hoverHeight) {
				backLeftFinalHover = -up * gravity / 4 + up * (hoverHeight - backLeftHit.distance) * springiness - backLeftHoverForce;
			}
		}
		
		// Applying the forces at the corners instead of the centre also adds torque, which levels
		// the body. A corner with no ground contact adds a zero force.
		rigidbody.AddForceAtPosition(frontRightFinalHover, frontRight);
		rigidbody.AddForceAtPosition(frontLeftFinalHover, frontLeft);
		rigidbody.AddForceAtPosition(backRightFinalHover, backRight);
		rigidbody.AddForceAtPosition(backLeftFinalHover, backLeft);
	}
}

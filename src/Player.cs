using UnityEngine;

/// <summary>
/// Click-to-move: the left mouse button turns the ship toward the clicked point, and the ship then
/// glides there.
/// </summary>
public class Player : MonoBehaviour
{
		public float PlayerMoveSpeed;
		Vector3 TargetPosition;
		Transform PlayerTransform;
		
		// Use this for initialization
		void Start ()
		{
				// The Transform is cached once so it is not looked up again every frame.
				PlayerTransform = transform;
				TargetPosition = PlayerTransform.position;
		}
	
		// Update is called once per frame
		void Update ()
		{
				// distance for each update
				float distance = PlayerMoveSpeed * Time.deltaTime;


				//Move the mouse Left
				if (Input.GetMouseButtonDown (0)) {
						//Generate a Plane
						Plane playerPlane = new Plane (Vector3.up, PlayerTransform.position);
						//generate a ray from camera 
						Ray RayCast = Camera.main.ScreenPointToRay (Input.mousePosition);
						//if the ray hits the plane, meaning you are clicking on the ground
						//write to the click distance variable, meaning how far away the click
						//is from the ship c object
						float HitDist = 0.0f;
						// The plane is horizontal at the ship's height; when a click ray misses
						// it, the target and heading are left unchanged.
						if (playerPlane.Raycast (RayCast, out HitDist)) {
								//get the point where the click is, with hit distance
								TargetPosition = RayCast.GetPoint (HitDist);
								// The ship turns instantly to face the click; there is no smooth
								// turn.
								Quaternion TargetRotation = Quaternion.LookRotation (TargetPosition - transform.position);
								PlayerTransform.rotation = TargetRotation;
						}
				}
				// The lerp factor is speed times deltaTime, so the ship covers that fraction of
				// the remaining gap each frame and slows as it nears the target. Before the first
				// click, the target is the start position, so the ship stays.
				PlayerTransform.position = Vector3.Lerp (PlayerTransform.position, TargetPosition, distance);

		}
}

using UnityEngine;

/// <summary>
/// The mouse player's cursor: it follows the mouse on the flat plane at the ship's height, and the
/// ship turns to face it.
/// </summary>
public class CursorScript : MonoBehaviour
{
	public Transform shipTransform;
	
	// Update is called once per frame
	void Update ()
	{
		// The ship may be gone, out of a stock match.
		if (!StageGUI.paused && shipTransform != null)
		{
			Plane shipPlane = new Plane (Vector3.up, shipTransform.position);
			Ray mouseRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			float hitDist = 0.0f;
			// When the mouse ray misses the plane, the cursor and the heading stay as they were.
			if (shipPlane.Raycast (mouseRay, out hitDist))
			{
				transform.position = mouseRay.GetPoint (hitDist);
				shipTransform.LookAt (transform.position);
			}
		}
	}
}

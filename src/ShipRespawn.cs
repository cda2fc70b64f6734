using UnityEngine;

/// <summary>
/// A ship that falls to y = -9 or below is moved to (0, 10, 0), above the stage centre.
/// </summary>
public class ShipRespawn : MonoBehaviour 
{
	public GameObject respawnObject;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// If the character goes below this point, respawn it to the center
		if (transform.position.y <= -9)
			{
				transform.position = new Vector3(0.0f, 10.0f, 0.0f);
			}
		
	}
}

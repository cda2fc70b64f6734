using UnityEngine;

public class ShipSelectCylinder : MonoBehaviour 
{
	public bool p1;
	public bool p2;
	public bool p3;
	public bool p4;
	
	/// <summary>
	/// Each rotation is a quarter turn about Y, so four turns bring the cylinder back to its start.
	/// </summary>
	private float rotationAmount = -90.0f;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Space))
		{
			transform.Rotate (0, rotationAmount, 0);
		}
	}
	
	public void Rotate()
	{
	transform.Rotate (0, rotationAmount, 0);
	}
}

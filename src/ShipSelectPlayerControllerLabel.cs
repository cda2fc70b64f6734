/*
 * Shows one player's input method on the TextMesh of the same object, reading NewGameScript's
 * control codes every frame. The p1 to p4 flags choose which player is shown.
 */
using UnityEngine;

public class ShipSelectPlayerControllerLabel : MonoBehaviour
{
	public bool p1;
	public bool p2;
	public bool p3;
	public bool p4;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The flags are checked independently, so if several are set, each later block overwrites
		// the text and p4 wins. A code outside 2 to 4 leaves the previous text in place.
		if (p1)
		{
			// Fetched every frame, and it needs a TextMesh on this same object.
			TextMesh label = (TextMesh)GetComponent(typeof(TextMesh));
			if (NewGameScript.Player1Controls == 2)
			{
				label.text = "Mouse";
			}
			else if (NewGameScript.Player1Controls == 3)
			{
				label.text = "Joystick 1";
			}
			else if (NewGameScript.Player1Controls == 4)
			{
				label.text = "Computer";
			}
		}
		
		if (p2)
		{
			TextMesh label = (TextMesh)GetComponent(typeof(TextMesh));
			if (NewGameScript.Player2Controls == 2)
			{
				label.text = "Mouse";
			}
			else if (NewGameScript.Player2Controls == 3)
			{
				label.text = "Joystick 2";
			}
			else if (NewGameScript.Player2Controls == 4)
			{
				label.text = "Computer";
			}
		}
		
		if (p3)
		{
			TextMesh label = (TextMesh)GetComponent(typeof(TextMesh));
			if (NewGameScript.Player3Controls == 2)
			{
				label.text = "Mouse";
			}
			else if (NewGameScript.Player3Controls == 3)
			{
				label.text = "Joystick 3";
			}
			else if (NewGameScript.Player3Controls == 4)
			{
				label.text = "Computer";
			}
		}
		
		if (p4)
		{
			TextMesh label = (TextMesh)GetComponent(typeof(TextMesh));
			if (NewGameScript.Player4Controls == 2)
			{
				label.text = "Mouse";
			}
			else if (NewGameScript.Player4Controls == 3)
			{
				label.text = "Joystick 4";
			}
			else if (NewGameScript.Player4Controls == 4)
			{
				label.text = "Computer";
			}
		}
	}
}

using UnityEngine;

public class OpeningCreditsPictures : MonoBehaviour 
{

	private float timeStamp;
	
	void Start () 
	{
		// The start time is recorded so Update can measure elapsed time from when this scene
		// began.
		timeStamp = Time.time;
	}
	
	void Update () 
	{
		//Go to main menu after 4 seconds, or after pressing spacebar.
		if(Time.time - timeStamp > 4)
		{
			Application.LoadLevel("NewMainMenu");
		}
		
		if(Input.GetKey(KeyCode.Space))
		Application.LoadLevel("NewMainMenu");
	}
}

using UnityEngine;

public class StageGUI : MonoBehaviour
{
	// Import GUI Skin
	public GUISkin mySkin;
	
	// Define GUI Style used in menu buttons
	public GUIStyle myStyle;
	
	// Define Menu Background
	public Texture2D background;
	
	// Define ADD Logo
	public Texture2D logo;
	
	// Define Button Sounds
	public AudioSource buttonSound;
	
	/// <summary>
	/// Static, so it survives scene loads. This is why both buttons clear it.
	/// </summary>
	public static bool paused = false;
	
	void OnGUI()
	{
		if (paused)
		{
			// Resume Button
			if (GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 150, 200, 50), "Resume Game"))
			{
				buttonSound.loop = false;
				buttonSound.Play();
				paused = false;
				Time.timeScale = 1.0f;
			}
			
			// Main Menu Button
			if (GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 200, 200, 50), "Main Menu"))
			{
				buttonSound.loop = false;
				buttonSound.Play();
				// paused and Time.timeScale both persist across LoadLevel. Without the resets, the
				// next scene would start frozen.
				Application.LoadLevel("NewMainMenu");
				paused = false;
				Time.timeScale = 1.0f;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Toggle pause with Escape, P or the controller's start button
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.JoystickButton7))
		{
			paused = !paused;
			if (paused)
			{
				// A time scale of 0 freezes physics and Time.time, but Update and OnGUI still run,
				// so the toggle and buttons keep working.
				Time.timeScale = 0.0f;
			}
			else
			{
				Time.timeScale = 1.0f;
			}
		}
	}
}

using UnityEngine;

public class StageSelectGUI : MonoBehaviour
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
	/// Needs at least three entries. Index 0 goes with Stage 1, index 1 (right) with Stage 3, and
	/// index 2 (middle) with Stage 2.
	/// </summary>
	public Texture2D[] mapImages;
	
	public Font font;
	public GUIStyle fontStyle;
	
	/// <summary>
	/// Kept between 1 and 99 by the buttons below. It is static so it survives loading a stage,
	/// and each stage button hands it on to GameSelectMenu as a timed match.
	/// This is a separate field from ShipInputSelectGUI.matchTime.
	/// </summary>
	public static int matchTime = 1; // Match Time
	
	void OnGUI()
	{
		// Set menu background
		if (background != null)
		{
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), background);
		}
		
		// Set logo
		if (logo != null)
		{
			GUI.DrawTexture (new Rect (Screen.width / 2 - 100, 30, 200, 200), logo);
		}
		
		// Set GUI Skin
		GUI.skin = mySkin;
		
		// Set ADD Title
		GUI.Label(new Rect(Screen.width/2 - 450, Screen.height/12, Screen.width, 100), "Stage Select", "mainMenuTitle");
		
		// Display Map Image
		GUI.DrawTexture (new Rect(Screen.width/2 - 675, (Screen.height/2) - 175, 400, 300), mapImages[0]);
		
		// Stage 1 Button
		if (GUI.Button(new Rect((Screen.width/2) - 575, (Screen.height/2) + 150, 200, 50), "Stage 1"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			GameSelectMenu.gameType = 1;
			GameSelectMenu.gameVariable = matchTime;
			Application.LoadLevel("TestStage1");
		}
		
		// Display Map Image
		GUI.DrawTexture (new Rect(Screen.width/2 + 250, (Screen.height/2) - 175, 400, 300), mapImages[1]);
		
		// Stage 3 Button
		if (GUI.Button(new Rect((Screen.width/2) + 350, (Screen.height/2) + 150, 200, 50), "Stage 3"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			GameSelectMenu.gameType = 1;
			GameSelectMenu.gameVariable = matchTime;
			Application.LoadLevel("OrionTestStage");
		}
		
		// Display Map Image
		GUI.DrawTexture (new Rect(Screen.width/2 - 200, (Screen.height/2) - 175, 400, 300), mapImages[2]);
		
		// Stage 2 Button
		if (GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 150, 200, 50), "Stage 2"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			GameSelectMenu.gameType = 1;
			GameSelectMenu.gameVariable = matchTime;
			Application.LoadLevel("VegaTestStage");
		}
		
		// Main Menu Button
		if (GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 250, 200, 50), "Main Menu"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			Application.LoadLevel("NewMainMenu");
		}
		
		// Back Button
		if (GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 300, 200, 50), "Back"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			Application.LoadLevel("ShipInputSelect");
		}
		
		
		// Match Time
		
		fontStyle.font = font;
		// fontStyle is reassigned on every pass. This runs after the buttons, so it affects only
		// the match-time label.
		fontStyle.fontSize = 50;
		fontStyle.normal.textColor = Color.white;
		
		GUI.Label(new Rect(Screen.width/2 - 175, 10, 400, 50), matchTime.ToString() + " Minute Match", fontStyle);
		
		// Add Minute Button
		if (GUI.Button(new Rect((Screen.width/2) + 200, 10, 200, 50), "Add Minute"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			// At 99 an extra click still plays the sound but leaves the value unchanged. The same
			// holds at 1 for Subtract Minute.
			if (matchTime < 99)
			{
				matchTime++;
			}
		}
		
		// Minus Minute Button
		if (GUI.Button(new Rect((Screen.width/2) - 400, 10, 200, 50), "Subtract Minute"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			if (matchTime > 1)
			{
				matchTime--;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

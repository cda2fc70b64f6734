/*
 * Draws an immediate-mode menu where the player picks a match length from 1 to 99 minutes and
 * starts the match. The length is kept in the static matchTime, so it is still set the next time
 * this menu appears. Pressing Play copies it into GameSelectMenu's static fields as a timed match
 * (type 1) and then loads the stage scene.
 */
using UnityEngine;

public class GameSelectGUI : MonoBehaviour {

	/// <summary>
	/// Static so the choice carries over between menu visits; the Add and Subtract buttons keep it
	/// within 1 to 99.
	/// </summary>
	public static int matchTime = 1;
	public GUISkin mySkin;
	public GUIStyle myStyle;
	public Texture2D background;
	public Texture2D logo;
	public AudioSource buttonSound;
	public Font font;
	public GUIStyle fontStyle;
	
	void OnGUI()
	{
		if (background != null)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), background);
		}
		// GUI.Button returns true only for the event that completes a click, so each button's
		// block runs once per click.
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 150, 200, 50), "Play Game"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			// The stage's Timer times the match from GameSelectMenu.
			GameSelectMenu.gameType = 1;
			GameSelectMenu.gameVariable = matchTime;
			Application.LoadLevel("TestStage");
		}
		
		// The style is set up again on every OnGUI call, so the label always uses 50-point white
		// text in the assigned font.
		fontStyle.font = font;
		fontStyle.fontSize = 50;
		fontStyle.normal.textColor = Color.white;
		GUI.Label(new Rect (Screen.width / 2 - 200, Screen.height / 2 + 50, 400, 50), matchTime.ToString() + " Minute Match", fontStyle);
		
		
		if (GUI.Button (new Rect (Screen.width /2 - 100, Screen.height / 2 + 250, 200, 50), "Add Minute")) 
		{
			buttonSound.loop = false;
			buttonSound.Play();
			if(matchTime < 99) 
			{
				matchTime ++;
			}
		}
		
		if (GUI.Button (new Rect (Screen.width /2 - 100, Screen.height / 2 + 350, 200, 50), "Subtract Minute")) 
		{
			buttonSound.loop = false;
			buttonSound.Play();
			if(matchTime > 1) 
			{
				matchTime --;
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

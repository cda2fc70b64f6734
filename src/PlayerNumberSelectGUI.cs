/*
 * Draws the player-count menu with Unity's immediate-mode GUI, and on every OnGUI pass clears the
 * static match state shared with NewGameScript and ShipInputSelectGUI, so a new local game starts
 * from zeroed ships, controls, scores and AI flags. The chosen count is kept in the static
 * numPlayers, which survives scene loads. NewGameScript reads it in Awake to zero the third and
 * fourth players' controls, and in Start to set the stock-mode player total. Each button either
 * sets that count or loads the ship select or main menu scene.
 */
using UnityEngine;

//This script sets up the Number of player menu.
public class PlayerNumberSelectGUI : MonoBehaviour {
	public GUISkin mySkin;
	public GUIStyle myStyle;
	
	public Texture2D background;
	public Texture2D logo;
	
	public AudioSource buttonSound;
	
	public static int matchTime = 1;
	
	public Texture2D[] mapImages;
	
	/// <summary>
	/// Starts at 2 and is changed only by the buttons below, to 2, 3 or 4; any value below 3 or 4
	/// leaves the third or fourth player without controls.
	/// </summary>
	public static int numPlayers = 2;
	
	
	
	public Font font;
	public GUIStyle fontStyle;
	
	
	private void OnGUI()
	
{
	   //This code resets all the values for controls in Local Game.
       ShipInputSelectGUI.player1Ship = 0;
		ShipInputSelectGUI.player2Ship = 0;
		ShipInputSelectGUI.player3Ship = 0;
		ShipInputSelectGUI.player4Ship = 0;
		
		NewGameScript.Player1Controls = 0;
	    NewGameScript.Player2Controls = 0;
	    NewGameScript.Player3Controls = 0;
	    NewGameScript.Player4Controls = 0;
		
		NewGameScript.PlayerCount = 0;
		 
	    NewGameScript.player1Score = 0;
	    NewGameScript.player2Score = 0;
	    NewGameScript.player3Score = 0;
	    NewGameScript.player4Score = 0;
		
		NewGameScript.player1AI = false;
		NewGameScript.player2AI = false;
		NewGameScript.player3AI = false;
		NewGameScript.player4AI = false;
		
		// NewGameScript.Start replaces both from GameSelectMenu, so these defaults hold only until
		// a match begins.
		NewGameScript.gameMode = 1;
	    NewGameScript.gameVariable = 1;
		NewGameScript.stockWinner = 0;
		
		
	      // The null checks let the menu draw even when no textures are assigned.
	      if (background != null)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
            }
		
		
		if(logo != null)
		{
			GUI.DrawTexture(new Rect((Screen.width/2)-100, 30, 200, 200), logo);
		}
	
	
	     GUI.skin = mySkin;
		
		
		// fontStyle is shared by every label, so its colour is switched to black here and then to
		// white further down, in that order.
		fontStyle.font = font;
		fontStyle.fontSize = 50;
		  
	
	fontStyle.normal.textColor = Color.black;
	
	
	// Four black copies, each offset one pixel diagonally from the white text drawn later at
	// (-350, 50), make an outline; the white labels have to come last because later GUI calls draw
	// on top.
	GUI.Label(new Rect(Screen.width/2-349, 51, Screen.width, 100), "Please Select Number of Players" , fontStyle);	// Label Shadow
	GUI.Label(new Rect(Screen.width/2-349, 49, Screen.width, 100), "Please Select Number of Players" , fontStyle);	// Label Shadow
	GUI.Label(new Rect(Screen.width/2-351, 51, Screen.width, 100), "Please Select Number of Players" , fontStyle);	// Label Shadow
	GUI.Label(new Rect(Screen.width/2-351, 49, Screen.width, 100), "Please Select Number of Players" , fontStyle);	// Label Shadow
	
	GUI.Label(new Rect(Screen.width/2-349, 151, Screen.width, 100), "Current Number of Players: " + numPlayers.ToString() , fontStyle);	// Label Shadow
	GUI.Label(new Rect(Screen.width/2-349, 149, Screen.width, 100), "Current Number of Players: " + numPlayers.ToString() , fontStyle);	// Label Shadow
	GUI.Label(new Rect(Screen.width/2-351, 151, Screen.width, 100), "Current Number of Players: " + numPlayers.ToString() , fontStyle);	// Label Shadow
	GUI.Label(new Rect(Screen.width/2-351, 149, Screen.width, 100), "Current Number of Players: " + numPlayers.ToString() , fontStyle);	// Label Shadow
	
	fontStyle.normal.textColor = Color.white;
	
	GUI.Label(new Rect(Screen.width/2-350, 50, Screen.width, 100), "Please Select Number of Players" , fontStyle);	// Main Title
	
	GUI.Label(new Rect(Screen.width/2-350, 150, Screen.width, 100), "Current Number of Players: " + numPlayers.ToString() , fontStyle);	// Main Title
	
	
		//The buttons
		if (GUI.Button(new Rect(Screen.width/2 -100, Screen.height/2 +225, 200, 50), "Select Ships"))	
		{
			buttonSound.loop = false;
			buttonSound.Play();
			
			
			Application.LoadLevel("NewShipSelectMenu");
		}
		
		if (GUI.Button(new Rect(Screen.width/2 -100, Screen.height/2 +275, 200, 50), "Main Menu"))	
		{
			buttonSound.loop = false;
			buttonSound.Play();
			Application.LoadLevel("NewMainMenu");
		}
		
		// These buttons only store the count and play the sound; the label above shows the new
		// value on the next OnGUI pass.
		if (GUI.Button(new Rect(Screen.width/2 -100, Screen.height/2 , 200, 50), "2 Players"))	
		{
			buttonSound.loop = false;
			buttonSound.Play();
			numPlayers = 2;
		}
		if (GUI.Button(new Rect(Screen.width/2 -100, Screen.height/2 +50, 200, 50), "3 Players"))	
		{
			buttonSound.loop = false;
			buttonSound.Play();
			numPlayers = 3;
		}
		if (GUI.Button(new Rect(Screen.width/2 -100, Screen.height/2 +100, 200, 50), "4 Players"))	
		{
			buttonSound.loop = false;
			buttonSound.Play();
			numPlayers = 4;
		}

}	
	
	private void Update () 
	
	{
		
	}
	
}

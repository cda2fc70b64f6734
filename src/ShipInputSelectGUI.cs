/*
 * Lets each player pick a ship and an input method, and shows the choices as an immediate-mode
 * menu that is redrawn on every OnGUI call. The choices are kept in static fields: the ship
 * indices here, and the control codes on NewGameScript. Because they are static, they survive the
 * scene loads triggered by the Start and Back buttons. Awake must run first: it puts every player
 * on Computer and counts the connected joysticks, which limits who may pick a joystick.
 */
using UnityEngine;

public class ShipInputSelectGUI : MonoBehaviour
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
	
	// Define ship images
	public Texture2D[] shipImages;
	
	// Player ship images
	public Texture2D[] playerOneShipImages;
	public Texture2D[] playerTwoShipImages;
	public Texture2D[] playerThreeShipImages;
	public Texture2D[] playerFourShipImages;
	
	// Font
	public Font font;
	public GUIStyle fontStyle;
	
	// Ship Values
	public static int player1Ship;
	public static int player2Ship;
	public static int player3Ship;
	public static int player4Ship;
	
	public static int matchTime = 1; // Match Time
	
	/// <summary>
	/// Count of joystick names reported at Awake; player N can take a joystick only when this is at
	/// least N, so controllers plugged in later are not seen until the scene loads again.
	/// </summary>
	public int numberOfControllers;
	
	/// <summary>
	/// Players 1 and 2 are always drawn; players 3 and 4 appear only when
	/// PlayerNumberSelectGUI.numPlayers is above 2 and 3 respectively.
	/// </summary>
	void OnGUI()
	{
		// Get Player Number From Player Number Select
		int numPlayers = PlayerNumberSelectGUI.numPlayers;
		
		// Set menu background
		if (background != null)
		{
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), background);
		}
		
		// Set logo
		if (logo != null)
		{
			GUI.DrawTexture (new Rect (Screen.width / 2 - 100, 30, 250, 150), logo);
		}
		
		// Set GUI Skin
		GUI.skin = mySkin;
		
		
		// fontStyle is shared by every label: it is set to 50 here for the title and changed to 30
		// further down, so this reset on each call keeps the title from inheriting the smaller
		// size.
		fontStyle.font = font;
		fontStyle.fontSize = 50;
		fontStyle.normal.textColor = Color.white;
		
		
		GUI.Label(new Rect(Screen.width/2 - 400, 50, Screen.width, 100), "Please Select Ship and Input Method", fontStyle);
		
		// Start Button
		if (GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 225, 200, 50), "Select Stage and Mode"))
		{
			buttonSound.loop = false;
			buttonSound.Play();
			// The scene change discards this menu, but the ship indices and control codes are
			// static and carry over.
			Application.LoadLevel("MapModeSelectMenu");
		}
		
		// Back Button
		if (GUI.Button (new Rect (Screen.width / 2 - 100, (Screen.height / 2) + 275, 200, 50), "Back"))
		{
			buttonSound.loop = false;
			buttonSound.Play ();
			Application.LoadLevel ("PlayerNumberSelect");
		}
		
		// Set font size
		fontStyle.fontSize = 30;
		
		
		
		/*** Player One ***/
		// Set Font into place
		GUI.Label (new Rect (Screen.width/2 - 475, 150, Screen.width, 100), "Player 1", fontStyle);
		
		// Display Ship Image
		GUI.DrawTexture (new Rect(Screen.width/2 - 475, (Screen.height/2) - 150, 75, 75), playerOneShipImages[player1Ship]);
		
		// Next Ship Button
		if (GUI.Button(new Rect((Screen.width/2) - 475, 325, 75, 50), "Next"))
		{
			// Ship index cycles 0, 1, 2, 3 and back to 0; it indexes playerOneShipImages in the
			// next draw, so that array needs at least four textures.
			player1Ship++;
			if (player1Ship == 4)
			{
				player1Ship = 0;
			}
		}
		
		
		// Display Controls for Player1
		if (NewGameScript.Player1Controls == 3)
		{
			GUI.Label(new Rect(Screen.width/2 - 350, 250, Screen.width, 100), "Joystick 1", fontStyle);
		}
		else if (NewGameScript.Player1Controls == 4)
		{
			GUI.Label(new Rect(Screen.width/2 - 350, 250, Screen.width, 100), "Computer", fontStyle);
		}
		else
		{
			GUI.Label(new Rect(Screen.width/2 - 350, 250, Screen.width, 100), "Mouse", fontStyle);
		}
		
		// Controls Button for Player1
		if (GUI.Button(new Rect(Screen.width/2 - 350, 325, 75, 50), "Next"))
		{
			// Each press steps the code 2 to 3 to 4, and a step to 5 wraps. With one joystick and
			// the mouse free, the cycle from Awake's 4 runs 4, 2, 3, 4.
			NewGameScript.Player1Controls++;
			if (NewGameScript.Player1Controls == 5)
			{
				// The wrap goes to Mouse only when no other player holds code 2, so at most one
				// player ends up on the mouse; otherwise it falls to a joystick, or to Computer.
				if (NewGameScript.Player2Controls != 2 && NewGameScript.Player4Controls != 2 && NewGameScript.Player3Controls != 2)
				{
					NewGameScript.Player1Controls = 2;
				}
				else if (numberOfControllers > 0)
				{
					NewGameScript.Player1Controls = 3;
				}
				else 
				{
					NewGameScript.Player1Controls = 4;
				}
			}
			
			// This also catches the plain step from 2 to 3: with no controllers, 2 jumps straight
			// to 4, giving the cycle 4, 2, 4.
			if (NewGameScript.Player1Controls == 3 && numberOfControllers == 0)
			{
				NewGameScript.Player1Controls = 4;
			}
		}
		
		
		/*** Player Two ***/
		
		// Set Font into place
		GUI.Label(new Rect(Screen.width/2 + 250, 150, Screen.width, 100), "Player 2", fontStyle);
		
		// Display Ship Image
		GUI.DrawTexture (new Rect(Screen.width/2 + 250, (Screen.height/2) - 150, 75, 75), playerTwoShipImages[player2Ship]);
		
		// Next Ship Button
		if (GUI.Button(new Rect((Screen.width/2) + 250, 325, 75, 50), "Next"))
		{
			player2Ship++;
			if (player2Ship == 4)
			{
				player2Ship = 0;
			}
		}
		
		// Display Controls for Player2
		if (NewGameScript.Player2Controls == 3)
		{
			GUI.Label(new Rect(Screen.width/2 + 375, 250, Screen.width, 100), "Joystick 2", fontStyle);
		}
		else if (NewGameScript.Player2Controls == 4)
		{
			GUI.Label(new Rect(Screen.width/2 + 375, 250, Screen.width, 100), "Computer", fontStyle);
		}
		else
		{
			GUI.Label(new Rect(Screen.width/2 + 375, 250, Screen.width, 100), "Mouse", fontStyle);
		}
		
		// Controls Button for Player2
		if (GUI.Button(new Rect((Screen.width/2) + 375, 325, 75, 50), "Next"))
		{
			// Same cycle as player 1, but player 2 needs at least two controllers to take a
			// joystick.
			NewGameScript.Player2Controls++;
			if (NewGameScript.Player2Controls == 5)
			{
				if (NewGameScript.Player3Controls != 2 && NewGameScript.Player4Controls != 2 && NewGameScript.Player1Controls != 2)
				{
					NewGameScript.Player2Controls = 2;
				}
				else if (numberOfControllers > 1)
				{
					NewGameScript.Player2Controls = 3;
				}
				else 
				{
					NewGameScript.Player2Controls = 4;
				}
			}
			
			// With one controller, a step from Mouse to 3 lands on Computer, because joystick 2
			// does not exist.
			if (NewGameScript.Player2Controls == 3 && numberOfControllers < 2)
			{
				NewGameScript.Player2Controls = 4;
			}
		}
		
		// The mouse checks for players 1 and 2 read Player3Controls and Player4Controls even while
		// these rows are hidden; Awake leaves them at 4, so they block nothing until changed.
		if (numPlayers > 2)
		{
			/*** Player Three ***/
			
			// Set Font into place
			GUI.Label(new Rect(Screen.width/2 - 475, 400, Screen.width, 100), "Player 3", fontStyle);
			
			// Display Ship Image
			GUI.DrawTexture (new Rect(Screen.width/2 - 475, 475, 75, 75), playerThreeShipImages[player3Ship]);
			
			// Next Ship Button
			if (GUI.Button(new Rect((Screen.width/2) - 475, 575, 75, 50), "Next"))
			{
				player3Ship++;
				if (player3Ship == 4)
				{
					player3Ship = 0;
				}
			}
			
			
			// Display Controls for Player3
			if (NewGameScript.Player3Controls == 3)
			{
				GUI.Label(new Rect(Screen.width/2 - 350, 500, Screen.width, 100), "Joystick 3", fontStyle);
			}
			else if (NewGameScript.Player3Controls == 4)
			{
				GUI.Label(new Rect(Screen.width/2 - 350, 500, Screen.width, 100), "Computer", fontStyle);
			}
			else
			{
				GUI.Label(new Rect(Screen.width/2 - 350, 500, Screen.width, 100), "Mouse", fontStyle);
			}
			
			// Controls Button for Player3
			if (GUI.Button(new Rect(Screen.width/2 - 350, 575, 75, 50), "Next"))
			{
				// Player 3 needs at least three controllers for a joystick, and the mouse goes to
				// it only if players 1, 2 and 4 are off code 2.
				NewGameScript.Player3Controls++;
				if (NewGameScript.Player3Controls == 5)
				{
					if (NewGameScript.Player2Controls != 2 && NewGameScript.Player4Controls != 2 && NewGameScript.Player1Controls != 2)
					{
						NewGameScript.Player3Controls = 2;
					}
					else if (numberOfControllers > 2)
					{
						NewGameScript.Player3Controls = 3;
					}
					else 
					{
						NewGameScript.Player3Controls = 4;
					}
				}
				
				if (NewGameScript.Player3Controls == 3 && numberOfControllers < 3)
				{
					NewGameScript.Player3Controls = 4;
				}
			}
		}
		
		if (numPlayers > 3)
		{
			/*** Player Four ***/
			
			// Set Font into place
			GUI.Label(new Rect(Screen.width/2 + 250, 400, Screen.width, 100), "Player 4", fontStyle);
			
			// Display Ship Image
			GUI.DrawTexture (new Rect(Screen.width/2 + 250, 475, 75, 75), playerFourShipImages[player4Ship]);
			
			// Next Ship Button
			if (GUI.Button(new Rect((Screen.width/2) + 250, 575, 75, 50), "Next"))
			{
				player4Ship++;
				if (player4Ship == 4)
				{
					player4Ship = 0;
				}
			}
			
			// Display Controls for Player4
			if (NewGameScript.Player4Controls == 3)
			{
				GUI.Label(new Rect(Screen.width/2 + 375, 500, Screen.width, 100), "Joystick 4", fontStyle);
			}
			else if (NewGameScript.Player4Controls == 4)
			{
				GUI.Label(new Rect(Screen.width/2 + 375, 500, Screen.width, 100), "Computer", fontStyle);
			}
			else
			{
				GUI.Label(new Rect(Screen.width/2 + 375, 500, Screen.width, 100), "Mouse", fontStyle);
			}
			
			// Controls Button for Player4
			if (GUI.Button(new Rect((Screen.width/2) + 375, 575, 75, 50), "Next"))
			{
				// Player 4 needs four controllers for a joystick, and otherwise follows the same
				// wrap and mouse rule as the others.
				NewGameScript.Player4Controls++;
				if (NewGameScript.Player4Controls == 5)
				{
					if (NewGameScript.Player2Controls != 2 && NewGameScript.Player3Controls != 2 && NewGameScript.Player1Controls != 2)
					{
						NewGameScript.Player4Controls = 2;
					}
					else if (numberOfControllers > 3)
					{
						NewGameScript.Player4Controls = 3;
					}
					else 
					{
						NewGameScript.Player4Controls = 4;
					}
				}
				
				if (NewGameScript.Player4Controls == 3 && numberOfControllers < 4)
				{
					NewGameScript.Player4Controls = 4;
				}
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void Awake()
	{
		// Every load of this scene puts all four players back on Computer, but the static ship
		// indices are not reset.
		NewGameScript.Player1Controls = 4;
		NewGameScript.Player2Controls = 4;
		NewGameScript.Player3Controls = 4;
		NewGameScript.Player4Controls = 4;
		
		string[] joystickNames = Input.GetJoystickNames();
		numberOfControllers = joystickNames.Length;
		
		
	}
}

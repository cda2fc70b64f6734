using UnityEngine;

//This script sets up spawning for all characters and varaibles.
public class NewGameScript : MonoBehaviour {
	
	/*These are the player prefab variables. Prefabs are the prefab spaceships the gameobjects are based on.
	In this case they are used to instantiate the spaceship prefab*/
	
	
	/*Objects and their varaibles that can be assigned through the Unity Editor are set here.*/
	public GameObject GameMap;
	
	private static int Empty;
	
	
	public GameObject Ship1R;
	public GameObject Ship2R;
	public GameObject Ship3R;
	public GameObject Ship4R;
	public GameObject Ship1B;
	public GameObject Ship2B;
	public GameObject Ship3B;
	public GameObject Ship4B;
	public GameObject Ship1G;
	public GameObject Ship2G;
	public GameObject Ship3G;
	public GameObject Ship4G;
	public GameObject Ship1Y;
	public GameObject Ship2Y;
	public GameObject Ship3Y;
	public GameObject Ship4Y;
	
	public static GameObject PlayerPrefab;
	public static GameObject PlayerPrefab2;
	public static GameObject PlayerPrefab3;
	public static GameObject PlayerPrefab4;
	
	public GameObject CursorHolder;
	
	//These static variables indicate the type of control a player chose.
	public static int Player1Controls;
	public static int Player2Controls;
	public static int Player3Controls;
	public static int Player4Controls;
	private static int Dummy = 1;
	private static int MouseControl = 2;
	private static int JoystickControl = 3;
	private static int AIControl = 4;
	
	public Vector3 Player1StartSpawn;
	public Vector3 Player2StartSpawn;
	public Vector3 Player3StartSpawn;
	public Vector3 Player4StartSpawn;
	
	
	/*These two variables define arrays that will contain the spawn points for the
	level*/
	public Vector3[] RespawnPoints;
	public Vector3[] PowerUpRespawnPoints;
	
    /*The "playerCount variable is the number of players in the game. It is only useful for keeping track of how many cameras
	follow and stocks will be needed*/
	public static int PlayerCount;
	
	//This public variabale indicates the type of game selected.
	public static int gameMode;
	
	/*This public variable indicates the game type's variable: To Death, the structure of Time will be the Minutes that the
	game lasts; in Score to Win, the value of the variable will be the score that should be reached to rach Victory; In
	Stock, this variable indicates how many lives each player will have*/
	public static int gameVariable;
	
	
	//Scores for each player in Score To Win mode
	public static int player1Score;
	public static int player2Score;
	public static int player3Score;
	public static int player4Score;
	
	//Value to indicate whether each player's is cpu controlled or not.
	public static bool player1AI;
	public static bool player2AI;
	public static bool player3AI;
	public static bool player4AI;
	
	
	//Array to store the offline player guis
	public GameObject []Player1HUDs;
	public GameObject []Player2HUDs;
	public GameObject []Player3HUDs;
	public GameObject []Player4HUDs;
	
	
	
	//REverse counter for stocks mode
	public int remainingPlayers;
	public static int stockWinner;
	
	public int num = PlayerNumberSelectGUI.numPlayers;
	
	
	
	
	/// <summary>
	/// Start spawns each ship with its HUD in player order, from the choices made on the ship
	/// select screen. Control codes are 0 for no ship, 1 keyboard, 2 mouse, 3 joystick
	/// and 4 computer; any other value also spawns nothing.
	/// </summary>
	void Start() 

 {
		

    /*This code chunk create an instance of the map (level) and stores it in a variable called mapStage. Then it assigns the tag 
	"Map" to the newly created object.*/
    GameObject mapStage = Instantiate(GameMap) as GameObject;
	// The map instance is tagged so other objects can find it by the "Map" tag.
	mapStage.transform.tag =  "Map";
	
    //This gets the values of the user's chosen game type and game variable that will be used later.
	gameMode = GameSelectMenu.gameType;
	// gameType 2 is Score to Win and 3 is Stock. gameVariable is the target score in mode 2 and
	// the lives per player in mode 3.
	gameVariable = GameSelectMenu.gameVariable;
	
	
	
	//In Stock type games, sets the remainingPlayers variable
	if(gameMode == 3)
	{
		// Stock mode starts the survivor count at the chosen number of players. Update ends the
		// match when it drops to 1, so every player that loses their last life must call
		// substractRemainingPlayers exactly once.
		remainingPlayers = PlayerNumberSelectGUI.numPlayers;
	}
	
	
	
	
	//This code chunk sets up everything for Player1. It is in a switch statement
	
	
	//Instantiates the prefab depending on the chosen ship.
	if(ShipInputSelectGUI.player1Ship == 0)
	{
		// Ship choice 0, 1 and 2 select the first three red prefabs. Any other value, including
		// out-of-range ones, falls through to the fourth.
		PlayerPrefab = Ship1R;
	}
	else if(ShipInputSelectGUI.player1Ship == 1)
	{
		PlayerPrefab = Ship2R;
	}
	else if(ShipInputSelectGUI.player1Ship == 2)
	{
		PlayerPrefab = Ship3R;
	}
	else
	{
		PlayerPrefab = Ship4R;
	}
	// Each case that spawns a ship also tags it, builds its HUD, resets its charge and adds one to
	// PlayerCount. Case 0 adds nothing, so PlayerCount counts only spawned ships.
	switch(Player1Controls)
	{
		//If it's a dummy player.
		case 0:
			break;
		//If it's a player controlled by keyboard.
		case 1:
			GameObject spaceship11 = Instantiate(PlayerPrefab) as GameObject;
			spaceship11.transform.position = Player1StartSpawn;
			// The "PlayerN" tag is how Update finds the surviving ship in Stock mode, so it must
			// match the player number.
			spaceship11.transform.tag = "Player1";
			
		    /*For stocks mode(mode = 3), instantiate the stock version of the hud
			HUD array contains the two diferent versions. The element 0 is the score one, the elemnt 1 the stock one.*/
		    if(gameMode == 3)
			{
				// The HUD arrays need at least two entries: element 0 is the score HUD and element
				// 1 is the stock HUD.
				Instantiate(Player1HUDs[1]);
			}
			else
			{
			    Instantiate(Player1HUDs[0]);
			}
		    // Every ship starts on charge 0, with the other charge children disabled.
		    setChargeType(spaceship11.transform, 0);

			//Increase the variable to keep track of how many players you have.
			PlayerCount = PlayerCount + 1;
			
			break;
		//For mouse and keyboard controls add an extra script to the prefab and follow the repeat the steps above.
		case 2:
			GameObject spaceship12 = Instantiate(PlayerPrefab) as GameObject;
			spaceship12.transform.position = Player1StartSpawn;
			spaceship12.transform.tag = "Player1";
			// Mouse players also need a cursor object whose shipTransform points at this ship.
			spaceship12.AddComponent("MouseController");
			
			if(gameMode == 3)
			{
				Instantiate(Player1HUDs[1]);
			}
			else
			{
			    Instantiate(Player1HUDs[0]);
			}
			GameObject spaceshipCursor = Instantiate(CursorHolder) as GameObject;
			// This assumes the CursorHolder prefab carries a CursorScript.
			spaceshipCursor.GetComponent<CursorScript>().shipTransform = spaceship12.transform;
			setChargeType(spaceship12.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		//For joystic controls add the joystick script to the spaceship.
		case 3:
			GameObject spaceship13 = Instantiate(PlayerPrefab) as GameObject;
			spaceship13.transform.position = Player1StartSpawn;
			spaceship13.transform.tag = "Player1";
			// Player 1 uses JoystickController, while players 2 to 4 use numbered variants of that
			// component.
			spaceship13.AddComponent("JoystickController");
			
			if(gameMode == 3)
			{
				Instantiate(Player1HUDs[1]);
			}
			else
			{
			    Instantiate(Player1HUDs[0]);
			}
			
			setChargeType(spaceship13.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		//In AI mode, there is no need for any extra script, but the bool player1AI must be set to true.
		case 4:
			GameObject spaceship14 = Instantiate(PlayerPrefab) as GameObject;
			spaceship14.transform.position = Player1StartSpawn;
			spaceship14.transform.tag = "Player1";
			// A computer-controlled ship gets no controller component. The static player1AI flag
			// is set instead.
			player1AI = true;
			
			if(gameMode == 3)
			{
				Instantiate(Player1HUDs[1]);
			}
			else
			{
			    Instantiate(Player1HUDs[0]);
			}
			
			setChargeType(spaceship14.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		default:
		
			break;
		
	}



//Repeat the same code for player 2
	if(ShipInputSelectGUI.player2Ship == 0)
	{
		PlayerPrefab2 = Ship1B;
	}
	else if(ShipInputSelectGUI.player2Ship == 1)
	{
		PlayerPrefab2 = Ship2B;
	}
	else if(ShipInputSelectGUI.player2Ship == 2)
	{
		PlayerPrefab2 = Ship3B;
	}
	else
	{
		PlayerPrefab2 = Ship4B;
	}
	// Players 2 to 4 follow the same pattern with their own colour of prefab, spawn point, tag,
	// HUD array and AI flag.
	switch(Player2Controls)
	{
		case 0:
			break;
		case 1:
			GameObject spaceship21 = Instantiate(PlayerPrefab2) as GameObject;
			spaceship21.transform.position = Player2StartSpawn;
			spaceship21.transform.tag = "Player2";
			
			if(gameMode == 3)
			{
				Instantiate(Player2HUDs[1]);
			}
			else
			{
			    Instantiate(Player2HUDs[0]);
			}
			setChargeType(spaceship21.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		case 2:
			GameObject spaceship22 = Instantiate(PlayerPrefab2) as GameObject;
			spaceship22.transform.position = Player2StartSpawn;
			spaceship22.transform.tag = "Player2";
			spaceship22.AddComponent("MouseController");
			
			if(gameMode == 3)
			{
				Instantiate(Player2HUDs[1]);
			}
			else
			{
			    Instantiate(Player2HUDs[0]);
			}
			GameObject spaceshipCursor = Instantiate(CursorHolder) as GameObject;
			spaceshipCursor.GetComponent<CursorScript>().shipTransform = spaceship22.transform;
			setChargeType(spaceship22.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		case 3:
			GameObject spaceship23 = Instantiate(PlayerPrefab2) as GameObject;
			spaceship23.transform.position = Player2StartSpawn;
			spaceship23.transform.tag = "Player2";
			// The numbered joystick component keeps each ship on its own joystick script.
			spaceship23.AddComponent("JoystickController2");
			
			if(gameMode == 3)
			{
				Instantiate(Player2HUDs[1]);
			}
			else
			{
			    Instantiate(Player2HUDs[0]);
			}
			setChargeType(spaceship23.transform, 0);

			PlayerCount = PlayerCount + 1;
			break;
		case 4:
			GameObject spaceship24 = Instantiate(PlayerPrefab2) as GameObject;
			spaceship24.transform.position = Player2StartSpawn;
			spaceship24.transform.tag = "Player2";
			player2AI = true;
			
			if(gameMode == 3)
			{
				Instantiate(Player2HUDs[1]);
			}
			else
			{
			    Instantiate(Player2HUDs[0]);
			}
			setChargeType(spaceship24.transform, 0);
			PlayerCount = PlayerCount + 1;
			break;
		default:
		
			break;
		
	}

//Repeat the same code for player 3
	if(ShipInputSelectGUI.player3Ship == 0)
	{
		PlayerPrefab3 = Ship1G;
	}
	else if(ShipInputSelectGUI.player3Ship == 1)
	{
		PlayerPrefab3 = Ship2G;
	}
	else if(ShipInputSelectGUI.player3Ship == 2)
	{
		PlayerPrefab3 = Ship3G;
	}
	else
	{
		PlayerPrefab3 = Ship4G;
	}
	switch(Player3Controls)
	{
		case 0:
			break;
		case 1:
			GameObject spaceship31 = Instantiate(PlayerPrefab3) as GameObject;
			spaceship31.transform.position = Player3StartSpawn;
			spaceship31.transform.tag = "Player3";
			
			if(gameMode == 3)
			{
				Instantiate(Player3HUDs[1]);
			}
			else
			{
			    Instantiate(Player3HUDs[0]);
			}
			setChargeType(spaceship31.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		case 2:
			GameObject spaceship32 = Instantiate(PlayerPrefab3) as GameObject;
			spaceship32.transform.position = Player3StartSpawn;
			spaceship32.transform.tag = "Player3";
			spaceship32.AddComponent("MouseController");
			
			if(gameMode == 3)
			{
				Instantiate(Player3HUDs[1]);
			}
			else
			{
			    Instantiate(Player3HUDs[0]);
			}
			GameObject spaceshipCursor = Instantiate(CursorHolder) as GameObject;
			spaceshipCursor.GetComponent<CursorScript>().shipTransform = spaceship32.transform;
			setChargeType(spaceship32.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		case 3:
			GameObject spaceship33 = Instantiate(PlayerPrefab3) as GameObject;
			spaceship33.transform.position = Player3StartSpawn;
			spaceship33.transform.tag = "Player3";
			spaceship33.AddComponent("JoystickController3");
			
			if(gameMode == 3)
			{
				Instantiate(Player3HUDs[1]);
			}
			else
			{
			    Instantiate(Player3HUDs[0]);
			}
			setChargeType(spaceship33.transform, 0);

			PlayerCount = PlayerCount + 1;
			break;
		case 4:
			GameObject spaceship34 = Instantiate(PlayerPrefab3) as GameObject;
			spaceship34.transform.position = Player3StartSpawn;
			spaceship34.transform.tag = "Player3";
			player3AI = true;
			
			if(gameMode == 3)
			{
				Instantiate(Player3HUDs[1]);
			}
			else
			{
			    Instantiate(Player3HUDs[0]);
			}
			setChargeType(spaceship34.transform, 0);
			PlayerCount = PlayerCount + 1;
			break;
		default:
		
			break;
		
	}
	
	//Repeat the same code for Player4
	if(ShipInputSelectGUI.player4Ship == 0)
	{
		PlayerPrefab4 = Ship1Y;
	}
	else if(ShipInputSelectGUI.player4Ship == 1)
	{
		PlayerPrefab4 = Ship2Y;
	}
	else if(ShipInputSelectGUI.player4Ship == 2)
	{
		PlayerPrefab4 = Ship3Y;
	}
	else
	{
		PlayerPrefab4 = Ship4Y;
	}
	switch(Player4Controls)
	{
		case 0:
			break;
		case 1:
			GameObject spaceship41 = Instantiate(PlayerPrefab4) as GameObject;
			spaceship41.transform.position = Player4StartSpawn;
			spaceship41.transform.tag = "Player4";
			
			if(gameMode == 3)
			{
				Instantiate(Player4HUDs[1]);
			}
			else
			{
			    Instantiate(Player4HUDs[0]);
			}
			setChargeType(spaceship41.transform, 0);

			PlayerCount = PlayerCount + 1;
			break;
		case 2:
			GameObject spaceship42 = Instantiate(PlayerPrefab4) as GameObject;
			spaceship42.transform.position = Player4StartSpawn;
			spaceship42.transform.tag = "Player4";
			spaceship42.AddComponent("MouseController");
			
			if(gameMode == 3)
			{
				Instantiate(Player4HUDs[1]);
			}
			else
			{
			    Instantiate(Player4HUDs[0]);
			}
			GameObject spaceshipCursor = Instantiate(CursorHolder) as GameObject;
			spaceshipCursor.GetComponent<CursorScript>().shipTransform = spaceship42.transform;
			setChargeType(spaceship42.transform, 0);
			
			PlayerCount = PlayerCount + 1;
			break;
		case 3:
			GameObject spaceship43 = Instantiate(PlayerPrefab4) as GameObject;
			spaceship43.transform.position = Player4StartSpawn;
			spaceship43.transform.tag = "Player4";
			spaceship43.AddComponent("JoystickController4");
			
			if(gameMode == 3)
			{
				Instantiate(Player4HUDs[1]);
			}
			else
			{
			    Instantiate(Player4HUDs[0]);
			}
			setChargeType(spaceship43.transform, 0);

			PlayerCount = PlayerCount + 1;
			break;
		case 4:
			GameObject spaceship44 = Instantiate(PlayerPrefab4) as GameObject;
			spaceship44.transform.position = Player4StartSpawn;
			spaceship44.transform.tag = "Player4";
			player4AI = true;
			
			if(gameMode == 3)
			{
				Instantiate(Player4HUDs[1]);
			}
			else
			{
			    Instantiate(Player4HUDs[0]);
			}
			setChargeType(spaceship44.transform, 0);
			PlayerCount = PlayerCount + 1;
			break;
		default:
		
			break;
		
	}
	
}
	
	
	//This Method ends the game once its win condition is reached.
	void Update () 
	{
		//In StockMode, the game ends when there is only 1 player left.
		if(gameMode == 3)
		{
			// This check runs every frame and loads the results scene as soon as only one player
			// remains.
			if(remainingPlayers == 1)
			{
				//Checks which player has 1 stock. By the time there is a win status, all other players should be null.
				if(GameObject.FindGameObjectWithTag("Player1") != null)
				{
					stockWinner = 1;
				}
				
				else if(GameObject.FindGameObjectWithTag("Player2") != null)
				{
					stockWinner = 2;
				}
				
				else if(GameObject.FindGameObjectWithTag("Player3") != null)
				{
					stockWinner = 3;
				}
				
				else if(GameObject.FindGameObjectWithTag("Player4") != null)
				{
					stockWinner = 4;
				}
				// The static stockWinner is set before the scene load so the results scene can
				// read it.
				Application.LoadLevel("ResultsMenu");
			}
		}
		
		
		//In sccore mode, the game ends when any player has achieved a certain score.
		if(gameMode == 2)
		{
			// Any single player reaching the target ends the match. For example, with gameVariable
			// 10, a player at 10 points triggers it.
			if(player1Score >= gameVariable || player2Score >= gameVariable || player3Score >= gameVariable || player4Score >= gameVariable)
			{
				Application.LoadLevel("ResultsMenu");
			}
		}
		
	}
	
	
	//This method returns a random respawn point.
	public Vector3 getRespawnPoint()
	{
		// The integer form of Random.Range excludes its upper bound, so only indices 0, 1 and 2
		// are chosen. RespawnPoints needs at least three entries.
		return RespawnPoints[Random.Range(0,3)];
		
	}
	
	/// <summary>
	/// setChargeType turns on the child tagged Charge0 to Charge3 that matches chargeType and turns
	/// the other three off. A chargeType outside 0 to 3 changes nothing.
	/// </summary>
	public static void setChargeType(Transform player, int chargeType)
	{
		switch(chargeType)
		{
			case 0:
			//By tagging the charges, you can enable and disable them without worrying about the number of child objects for each one
			    Transform[] children = player.gameObject.GetComponentsInChildren<Transform>(true); 
                foreach(Transform child in children) 
                {
                    
					if (child.gameObject.CompareTag("Charge0")) 
					{ 
						 child.gameObject.active = true;
                         
                    } 
				    else if (child.gameObject.CompareTag("Charge1")) 
					{ 
						child.gameObject.active = false; 
                    } 
					else if (child.gameObject.CompareTag("Charge2")) 
					{ 
						child.gameObject.active = false;
                         
                    } 
					else if (child.gameObject.CompareTag("Charge3")) 
					{ 
						child.gameObject.active = false; 
                    } 
					
                } 
				
				break;
				
			case 1:
				
				Transform[] children1 = player.gameObject.GetComponentsInChildren<Transform>(true); 
                foreach(Transform child in children1) 
                {
                    
					if (child.gameObject.CompareTag("Charge0")) 
					{ 
						 child.gameObject.active = false;
                         
                    } 
				    else if (child.gameObject.CompareTag("Charge1")) 
					{ 
						child.gameObject.active = true; 
                    } 
					else if (child.gameObject.CompareTag("Charge2")) 
					{ 
						child.gameObject.active = false; 
                         
                    } 
					else if (child.gameObject.CompareTag("Charge3")) 
					{ 
						child.gameObject.active = false; 
                    } 
					
                } 
				
				break;
				
			case 2:
				
				Transform[] children2 = player.gameObject.GetComponentsInChildren<Transform>(true); 
                foreach(Transform child in children2) 
                {
                    
					if (child.gameObject.CompareTag("Charge0")) 
					{ 
						 child.gameObject.active = false;
                         
                    } 
				    else if (child.gameObject.CompareTag("Charge1")) 
					{ 
						child.gameObject.active = false; 
                    } 
					else if (child.gameObject.CompareTag("Charge2")) 
					{ 
						child.gameObject.active = true;
                         
                    } 
					else if (child.gameObject.CompareTag("Charge3")) 
					{ 
						child.gameObject.active = false; 
                    } 
					
                } 
				
				break;
				
			case 3:
				
				Transform[] children3 = player.gameObject.GetComponentsInChildren<Transform>(true); 
                foreach(Transform child in children3) 
                {
                    
					if (child.gameObject.CompareTag("Charge0")) 
					{ 
						 child.gameObject.active = false;
                         
                    } 
				    else if (child.gameObject.CompareTag("Charge1")) 
					{ 
						child.gameObject.active = false; 
                    } 
					else if (child.gameObject.CompareTag("Charge2")) 
					{ 
						child.gameObject.active = false;
                         
                    } 
					else if (child.gameObject.CompareTag("Charge3")) 
					{ 
						child.gameObject.active = true; 
                    } 
					
                } 
				
				break;	
		}
	}
	/// <summary>
	/// Awake runs before Start. With 2 players, both players 3 and 4 are set to no ship here.
	/// </summary>
	void Awake () 
	{
	//In 3 or 2 player mode, disable the extra players
		if(PlayerNumberSelectGUI.numPlayers < 3)
		{
		
			Player3Controls = 0;
		}
		
	    if(PlayerNumberSelectGUI.numPlayers < 4)
		{
		
			Player4Controls = 0;
		}
	}
	
	public Vector3 getPowerUpSpawn()
	{
		// As with respawn points, only the first three power-up points can be chosen.
		return PowerUpRespawnPoints[Random.Range(0,3)];
		
	}
	
	public void substractRemainingPlayers()
	{
		// This is not clamped, so calling it more than once per eliminated player can skip past 1
		// and the Stock win check would never fire.
		remainingPlayers = remainingPlayers - 1;
	}
}

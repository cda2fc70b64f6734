/*
 * Counts match time, ends a timed match by loading ResultsMenu, and drops a random power-up at a
 * spawn point from NewGameScript every fifteen seconds. The elapsed whole seconds are also shown
 * in a GUIText.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public int clock;
	public float initialTime;
	public bool reset;
	public GameObject[] powerUps;
	private GameObject newGame;
	private NewGameScript newScript;
	public float timeStamp;
	// Use this for initialization
	void Start ()
	{
		if(GameSelectMenu.gameType == 1){
		// For example, a gameVariable of 3 gives 180 seconds. The other branch's value never ends
		// a match, because the end check also requires gameType 1.
		clock = GameSelectMenu.gameVariable*60;}
		else {clock = 1000;}
		initialTime = Time.time;
		reset = false;

		newGame = GameObject.FindGameObjectWithTag ("NewGameScript");
		// Start needs an object tagged NewGameScript that carries that component.
		newScript = (NewGameScript)newGame.GetComponent (typeof(NewGameScript));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Time.time-initialTime > clock && GameSelectMenu.gameType == 1){
			reset = true;
			Application.LoadLevel("ResultsMenu");
		}

		if (reset)
		{
			initialTime = Time.time;
			reset = false;
		}
		
		// Fires for every frame in which the floored elapsed time is a nonzero multiple of 15,
		// such as 15.0 to 15.99 seconds.
		if (System.Math.Floor (Time.time - initialTime) % 15 == 0 && System.Math.Floor (Time.time - initialTime) != 0)
		{
			//Generates random integer
			int value = Random.Range(1, 11);
			
			//Picks a spawn point
			Vector3 spawnPoint = newScript.getPowerUpSpawn ();
		 // The one-second gap since the last spawn lets only the first frame of that window spawn
		 // anything.
		 if (Time.time - timeStamp > 1) 
			//Powerup 1
			{
				// Random.Range with integers returns 1 to 10: 1 to 3 spawn powerUps[0], 4 and 5
				// spawn [1], 8 and 9 spawn [3], and 10 spawns [4].
				if ((value >= 1) && (value <= 3))
				{
					GameObject clone = Instantiate(powerUps[0]) as GameObject;
					clone.transform.position = spawnPoint;
				}
				
				//Powerup 2
				else if ((value == 4) || (value == 5))
				{
					GameObject clone = Instantiate (powerUps [1]) as GameObject;
					clone.transform.position = spawnPoint;
				}
				
				//Powerup 4
				else if ((value == 8) || (value == 9))
				{
					GameObject clone = Instantiate(powerUps[3]) as GameObject;
					clone.transform.position = spawnPoint;
				}
				
				//Powerup 5
				else if ((value == 10) || (value == 11))
				{
					GameObject clone = Instantiate(powerUps[4]) as GameObject;
					clone.transform.position = spawnPoint;
				}
				timeStamp = Time.time;
			}
		}
		// Needs a GUIText on this object.
		guiText.text =System.Math.Floor((Time.time - initialTime)).ToString();
	}
}

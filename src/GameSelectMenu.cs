/*
 * Holds the chosen match mode and its setting in static fields and colours the matching button red
 * each frame. Types 1, 2 and 3 go with the buttons tagged TimedMatchButton, PointMatchButton and
 * StockMatchButton. Other scripts read the values through getGameType and getGameVariable, and the
 * stage can read the statics after a scene load. Start sets both values back to 1, so reopening
 * this scene clears earlier choices.
 */
using UnityEngine;

public class GameSelectMenu : MonoBehaviour {
	public static int gameType;
	public static int gameVariable;
	private GameObject timedButton;
	private GameObject pointButton;
	private GameObject stockButton;
	// Use this for initialization
	void Start () {
		// The tag lookups run once here; Update then uses the cached objects.
		timedButton = GameObject.FindGameObjectWithTag ("TimedMatchButton");
		pointButton = GameObject.FindGameObjectWithTag ("PointMatchButton");
		stockButton = GameObject.FindGameObjectWithTag ("StockMatchButton");
		gameType = 1;
		gameVariable = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameType == 1) {
			timedButton.renderer.material.color = Color.red;
			pointButton.renderer.material.color = Color.white;
			stockButton.renderer.material.color = Color.white;
		} else if (gameType == 2) {
			timedButton.renderer.material.color = Color.white;
			pointButton.renderer.material.color = Color.red;
			stockButton.renderer.material.color = Color.white;
		} else if (gameType == 3) {
			timedButton.renderer.material.color = Color.white;
			pointButton.renderer.material.color = Color.white;
			stockButton.renderer.material.color = Color.red;
		}
	}
	
	public void setGameType(int game) 
	{ 
		gameType = game; 
	}
	
	/// <summary>
	/// The limit is 50 for type 2 and 10 for every other type. For example, in type 1 at 10 a call
	/// leaves the value at 10.
	/// </summary>
	public void incrementVariable() 
	{ 
		if(gameType == 2) {
			if(gameVariable < 50) {
			gameVariable ++;
			}
		}
		else if(gameVariable < 10) {
			gameVariable ++;
		}
	}
	
	public void decrementVariable() 
	{ 
		// The floor is 1 for every type.
		if(gameVariable > 1) {
			gameVariable --;
		}
	}
	
	public void resetGameVariable()
	{
		gameVariable = 1;
	}
	
	public int getGameVariable() 
	{ 
		return gameVariable; 
	}
	
	public int getGameType() 
	{ 
		return gameType; 
	}
	
}

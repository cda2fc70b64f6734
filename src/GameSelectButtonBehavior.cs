/*
 * Click handler for menu objects, whose role is chosen by the public flags set on each instance. A
 * click finds the object tagged "GameSelect" or "MapSelect" and calls its menu script. The three
 * mode flags set game type 1, 2 or 3 and reset the game variable; plus and minus change that
 * variable; next and previous change the map; start loads the scene for the current map. Each flag
 * is checked on its own, so an object with several flags set runs each action in order.
 */
using UnityEngine;

public class GameSelectButtonBehavior : MonoBehaviour {
	
	public bool timed = false;
	public bool point = false;
	public bool stock = false;
	public bool startGame = false;
	public bool addValue = false;
	public bool minusValue = false;
	public bool nextMap = false;
	public bool previousMap = false;
	
	void OnMouseEnter()
	{
		// Only start and plus/minus buttons tint on hover; other flags leave the color unchanged.
		if (startGame || addValue || minusValue) {
			renderer.material.color = Color.red;
		}
	}
	
	void OnMouseExit()
	{
		if (startGame || addValue || minusValue) {
			renderer.material.color = Color.white;
		}
	}
	
	void OnMouseDown()
	{
		if (timed)
		{
			GameObject gameSelect = GameObject.FindGameObjectWithTag("GameSelect");
			GameSelectMenu script = (GameSelectMenu)(gameSelect.GetComponent(typeof(GameSelectMenu)));
			script.setGameType(1);
			script.resetGameVariable();
		}
		if (point)
		{
			GameObject gameSelect = GameObject.FindGameObjectWithTag("GameSelect");
			GameSelectMenu script = (GameSelectMenu)(gameSelect.GetComponent(typeof(GameSelectMenu)));
			script.setGameType(2);
			script.resetGameVariable();
		}
		if (stock)
		{
			GameObject gameSelect = GameObject.FindGameObjectWithTag("GameSelect");
			GameSelectMenu script = (GameSelectMenu)(gameSelect.GetComponent(typeof(GameSelectMenu)));
			script.setGameType(3);
			script.resetGameVariable();
		}
		if(startGame)
		{
			GameObject mapSelect = GameObject.FindGameObjectWithTag("MapSelect");
			MapSelectMenu script = (MapSelectMenu)(mapSelect.GetComponent(typeof(MapSelectMenu)));
			int currentMap = script.getMap();
			// Maps 1 to 3 each have a scene; any other value loads nothing, and the click then has
			// no effect.
			if(currentMap == 1)
			{
				Application.LoadLevel("TestStage1");
			}
			else if(currentMap == 2)
			{
				Application.LoadLevel("GalrivelTestStage");
			}else if (currentMap == 3) {
				Application.LoadLevel ("IxmelixTestStage");
			}
		}
		if (addValue)
		{
			GameObject gameSelect = GameObject.FindGameObjectWithTag("GameSelect");
			GameSelectMenu script = (GameSelectMenu)(gameSelect.GetComponent(typeof(GameSelectMenu)));
			script.incrementVariable();
		}
		if (minusValue)
		{
			GameObject gameSelect = GameObject.FindGameObjectWithTag("GameSelect");
			GameSelectMenu script = (GameSelectMenu)(gameSelect.GetComponent(typeof(GameSelectMenu)));
			script.decrementVariable();
		}
		if (nextMap)
		{
			GameObject mapSelect = GameObject.FindGameObjectWithTag("MapSelect");
			MapSelectMenu script = (MapSelectMenu)(mapSelect.GetComponent(typeof(MapSelectMenu)));
			script.incrementMap();
		}
		if (previousMap)
		{
			GameObject mapSelect = GameObject.FindGameObjectWithTag("MapSelect");
			MapSelectMenu script = (MapSelectMenu)(mapSelect.GetComponent(typeof(MapSelectMenu)));
			script.decrementMap();
		}
	}
}

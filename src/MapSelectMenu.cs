/*
 * Holds the selected map number, which cycles through 1 to 3 in both directions.
 */
using UnityEngine;

public class MapSelectMenu : MonoBehaviour {
	public int mapNumber = 1;
	public int gameType = 1;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void setMapNumber(int map) 
	{ 
		mapNumber = map; 
	}
	
	public void setGameType(int game) 
	{ 
		gameType = game; 
	}
	
	public void incrementMap() 
	{ 
		mapNumber ++;
		// The number wraps from 3 to 1: 3 becomes 4 and is reset to 1.
		if(mapNumber == 4) 
		{
			mapNumber = 1;
		}
	}
	
	public void decrementMap() 
	{ 
		mapNumber --;
		// The number wraps from 1 to 3.
		if(mapNumber == 0) 
		{
			mapNumber = 3;	
		}
	}
	
	public int getMap() 
	{ 
		return mapNumber; 
	}
	
}

/*
 * Each frame sets this object's TextMesh to the unit for the mode chosen in GameSelectMenu:
 * Minutes, Points or Lives for types 1, 2 and 3.
 */
using UnityEngine;

public class GameVariableLabel : MonoBehaviour {
	private GameObject gameSelect;
	private GameSelectMenu gameSelectScript;
	private int gameType;
	
	// Use this for initialization
	void Start () {
		gameSelect = GameObject.FindGameObjectWithTag ("GameSelect");
		gameSelectScript = (GameSelectMenu)gameSelect.GetComponent (typeof(GameSelectMenu));
		gameType = 1;
	}
	
	// Update is called once per frame
	void Update () {
		TextMesh text = (TextMesh)GetComponent (typeof(TextMesh));
		gameType = gameSelectScript.getGameType();
		// Any other type leaves the previous text in place.
		if(gameType == 1) {
			text.text = "Minutes:";
		}
		else if(gameType == 2) {
			text.text = "Points:";
		}
		else if(gameType == 3) {
			text.text = "Lives:";
		}
	}
}

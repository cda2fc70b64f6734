using UnityEngine;

public class GameVariable : MonoBehaviour {
	private GameObject gameSelect;
	private GameSelectMenu gameSelectScript;
	
	// Use this for initialization
	void Start () {
		gameSelect = GameObject.FindGameObjectWithTag ("GameSelect");
		gameSelectScript = (GameSelectMenu)gameSelect.GetComponent (typeof(GameSelectMenu));
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so the text follows each increment and decrement.
		TextMesh text = (TextMesh)GetComponent (typeof(TextMesh));
		text.text = gameSelectScript.getGameVariable().ToString();
	}
}

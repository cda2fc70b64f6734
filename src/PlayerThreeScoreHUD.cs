using UnityEngine;

/// <summary>
/// Shows the score of the object tagged "Player3" and copies it into NewGameScript every frame.
/// </summary>
public class PlayerThreeScoreHUD : MonoBehaviour {
	
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player3");
		playerStatus = (PlayerStatus)(player.GetComponent(typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Score: " + playerStatus.getScore ();
		NewGameScript.player3Score = playerStatus.getScore ();
	}
}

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
		// This writes player2Score, which the Player Two and Player Four score HUDs also write
		// each frame.
		NewGameScript.player2Score = playerStatus.getScore ();
	}
}

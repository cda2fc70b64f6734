using UnityEngine;

/// <summary>
/// Shows the score of the object tagged "Player1" and publishes it for NewGameScript every frame.
/// </summary>
public class PlayerOneScoreHUD : MonoBehaviour {
	
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player1");
		playerStatus = (PlayerStatus)(player.GetComponent(typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Score: " + playerStatus.getScore();
		// Player One's score is the only one written to player1Score.
		NewGameScript.player1Score = playerStatus.getScore();
	}
}

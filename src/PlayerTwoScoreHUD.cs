using UnityEngine;

/// <summary>
/// Shows the score of the object tagged "Player2" and copies it into NewGameScript.player2Score
/// every frame.
/// </summary>
public class PlayerTwoScoreHUD : MonoBehaviour {
	
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player2");
		playerStatus = (PlayerStatus)(player.GetComponent(typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Score: " + playerStatus.getScore();
		NewGameScript.player2Score = playerStatus.getScore();
	}
}

using UnityEngine;

/// <summary>
/// Shows the score of the object tagged "Player4" and copies it into NewGameScript.player4Score
/// every frame.
/// </summary>
public class PlayerFourScoreHUD : MonoBehaviour {
	
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player4");
		playerStatus = (PlayerStatus)(player.GetComponent(typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Score: " + playerStatus.getScore();
		NewGameScript.player4Score = playerStatus.getScore();
	}
}

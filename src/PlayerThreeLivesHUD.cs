using UnityEngine;

/// <summary>
/// Shows the lives left for the object tagged "Player3", refreshed every frame.
/// </summary>
public class PlayerThreeLivesHUD : MonoBehaviour
{
		
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player3");
		// Start assumes the "Player3" object exists and has a PlayerStatus component.
		playerStatus = (PlayerStatus)(player.GetComponent (typeof(PlayerStatus)));
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Lives: " + playerStatus.getLivesRemaining ();
	}
}

using UnityEngine;

/// <summary>
/// Shows the health of the object tagged "Player1", refreshed every frame.
/// </summary>
public class PlayerOneHealthHUD : MonoBehaviour {
	
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player1");
		// Start assumes an object tagged "Player1" exists and carries a PlayerStatus component.
		playerStatus = (PlayerStatus)(player.GetComponent(typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Health: " + playerStatus.getHealth();
	}
}

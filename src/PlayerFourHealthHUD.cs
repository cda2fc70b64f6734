using UnityEngine;

/// <summary>
/// Shows the health of the object tagged "Player4" as the text of this object's GUIText, refreshed
/// every frame.
/// </summary>
public class PlayerFourHealthHUD : MonoBehaviour {
	
	GameObject player;
	PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player4");
		// Start assumes an object tagged "Player4" exists and carries a PlayerStatus component.
		playerStatus = (PlayerStatus)(player.GetComponent(typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
		guiText.text = "Health: " + playerStatus.getHealth();
	}
}

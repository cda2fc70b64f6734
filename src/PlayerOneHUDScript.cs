using UnityEngine;

public class PlayerOneHUDScript : MonoBehaviour {
	
	private GameObject player;
	public GUITexture[] powerUpIcons;
	private PlayerStatus playerStatus;
	
	// Use this for initialization
	void Start () {
		// Requires an object tagged Player1 that has a PlayerStatus component when this starts.
		player = GameObject.FindGameObjectWithTag ("Player1");
		playerStatus = (PlayerStatus) player.GetComponent(typeof(PlayerStatus));
	}
	
	// Update is called once per frame
	void Update () {
	}
}

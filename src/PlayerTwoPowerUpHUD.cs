using UnityEngine;

/// <summary>
/// Spawns one icon for the current power-up of the object tagged "Player2" each time the shared
/// drawIcon flag is set.
/// </summary>
public class PlayerTwoPowerUpHUD : MonoBehaviour
{
	
	GameObject player;
	PlayerStatus playerStatus;
	private bool hasPowerUp=false;
	public GUITexture[] powerUpIcons;
	public float timeStamp;
	public static bool drawIcon=false;
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player2");
		playerStatus = (PlayerStatus)(player.GetComponent (typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
			// Only the values 1 to 5 match a case, and power-up n uses powerUpIcons[n-1].
			if (playerStatus.getPowerUpInt () > 0&&drawIcon==true) {
				int powerUp=playerStatus.getPowerUpInt();
				switch(powerUp){
				case 1:
					Instantiate (powerUpIcons[0]);
					timeStamp=Time.time;
					drawIcon=false;
					break;
				case 2:
					Instantiate (powerUpIcons[1]);
					timeStamp=Time.time;
					drawIcon=false;
					break;
				case 3:
					Instantiate (powerUpIcons[2]);
					timeStamp=Time.time;
					drawIcon=false;
					break;
				case 4:
					Instantiate (powerUpIcons[3]);
					timeStamp=Time.time;
					drawIcon=false;
					break;
				case 5:
					Instantiate (powerUpIcons[4]);
					timeStamp=Time.time;
					drawIcon=false;
					break;
			}

		}
	}

	
	private void DisableAllIcons()
	{
	}
	
	public void setHasPowerUp(){
		this.hasPowerUp = true;
	}
}

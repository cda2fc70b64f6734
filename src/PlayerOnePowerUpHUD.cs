/*
 * Spawns an icon for the power-up held by the object tagged "Player1" when the static drawIcon
 * flag is raised from outside this class. Codes 1 to 5 instantiate powerUpIcons[code − 1], so the
 * array needs five entries. Each spawn records Time.time and lowers the flag, giving one icon per
 * raise; other codes leave the flag raised.
 */
using UnityEngine;

public class PlayerOnePowerUpHUD : MonoBehaviour
{
	
	GameObject player;
	PlayerStatus playerStatus;
	
	private bool hasPowerUp=false;
	public GUITexture[] powerUpIcons;
	public float timeStamp;
	/// <summary>
	/// Static, so it is shared by every instance of this class.
	/// </summary>
	public static bool drawIcon=false;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player1");
		playerStatus = (PlayerStatus)(player.GetComponent (typeof(PlayerStatus)));
	}
	
	// Update is called once per frame
	void Update ()
	{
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

	
	
	public void setHasPowerUp(){
		this.hasPowerUp = true;
	}
}

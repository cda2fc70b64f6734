using UnityEngine;

/// <summary>
/// Each ship's health, lives, score and held power-up. The controllers, the lasers and the HUDs read
/// and change it. Power-up codes are 0 none, 1 health, 2 invincible, 3 mine, 4 attack speed and 5
/// EMP.
/// </summary>
public class PlayerStatus : MonoBehaviour
{
	public int fullHealth = 100;
	public float maxBoostTime = 3.0f;
	public double fireRate = 0.5;
	public GameObject shieldEffect;
	public GameObject attackEffect;
	
	private int health;
	private int livesRemaining;
	private int score;
	private int powerUp;
	private bool invincible = false;
	
	void Awake()
	{
		// In a stock match gameVariable is the number of lives each player starts with.
		health = fullHealth;
		livesRemaining = NewGameScript.gameVariable;
	}
	
	/// <summary>
	/// At 0 health the attacker's ship (tag "Player" + attacker) scores a point and this ship loses
	/// a life. In a stock match the last life takes the ship out of the match; otherwise it comes
	/// back at a respawn point with full health.
	/// </summary>
	public void TakeDamage(int damage, int attacker)
	{
		if (invincible)
		{
			return;
		}
		health -= damage;
		if (health <= 0)
		{
			GameObject killer = GameObject.FindGameObjectWithTag("Player" + attacker);
			if (killer != null && killer.GetComponent(typeof(PlayerStatus)) != null)
			{
				((PlayerStatus)killer.GetComponent(typeof(PlayerStatus))).score++;
			}
			livesRemaining--;
			NewGameScript newGame = (NewGameScript)GameObject.FindGameObjectWithTag("NewGameScript").GetComponent(typeof(NewGameScript));
			if (NewGameScript.gameMode == 3 && livesRemaining == 0)
			{
				// Out of the scene at once, so that NewGameScript's search for the winner this
				// frame finds only the ships still in the match.
				gameObject.active = false;
				newGame.substractRemainingPlayers();
				Destroy(gameObject);
			}
			else
			{
				transform.position = newGame.getRespawnPoint();
				health = fullHealth;
			}
		}
	}
	
	/// <summary>
	/// A power-up tagged "PowerUp1" to "PowerUp5" is taken by the ship that touches it, and the
	/// ship's own HUD is asked for one icon. A ship that already holds one passes over the others.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if (powerUp > 0)
		{
			return;
		}
		for (int i = 1; i <= 5; i++)
		{
			if (collision.gameObject.tag == "PowerUp" + i)
			{
				powerUp = i;
				Destroy(collision.gameObject);
				if (tag == "Player1")
				{
					PlayerOnePowerUpHUD.drawIcon = true;
				}
				else if (tag == "Player2")
				{
					PlayerTwoPowerUpHUD.drawIcon = true;
				}
				else if (tag == "Player3")
				{
					PlayerThreePowerUpHUD.drawIcon = true;
				}
				else if (tag == "Player4")
				{
					PlayerFourPowerUpHUD.drawIcon = true;
				}
			}
		}
	}
	
	public void addHealth(int amount)
	{
		health += amount;
		if (health > fullHealth)
		{
			health = fullHealth;
		}
	}
	
	public int getHealth()
	{
		return health;
	}
	
	public int getLivesRemaining()
	{
		return livesRemaining;
	}
	
	public int getScore()
	{
		return score;
	}
	
	public int getCurrentPowerUp()
	{
		return powerUp;
	}
	
	public int getPowerUpInt()
	{
		return powerUp;
	}
	
	public void setPowerUp(int newPowerUp)
	{
		powerUp = newPowerUp;
	}
	
	public void setInvincible()
	{
		invincible = true;
	}
	
	public void disableInvinsible()
	{
		invincible = false;
	}
	
	public GameObject getShieldEffect()
	{
		return shieldEffect;
	}
	
	public GameObject getAttackEffect()
	{
		return attackEffect;
	}
	
	public float getMaxBoostTime()
	{
		return maxBoostTime;
	}
	
	public double getFireRate()
	{
		return fireRate;
	}
}

/*
 * Moves a projectile forward by laserSpeed units on every unpaused frame. On its first collision
 * it removes itself, spawns hitEffect where it was, and passes damage and its owner number to any
 * PlayerStatus it struck.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour 
{
	public float laserSpeed = 1f;
	public GameObject hitEffect;
	public int damage = 10;

	private int attacker;

	void Start () 
	{
	
	}
	

	void Update () 
	{
        if (!StageGUI.paused)
        {
            transform.Translate(Vector3.forward * laserSpeed);
        }
	}
	
	void OnCollisionEnter(Collision collision)
	{
		Destroy(gameObject);
		Instantiate(hitEffect, transform.position, transform.rotation);
		
		// Only the ship that was hit, which carries a PlayerStatus, takes the damage.
		GameObject enemyObject = collision.gameObject;
        if (enemyObject.GetComponent(typeof(PlayerStatus)) != null)
        {
 			PlayerStatus player = (PlayerStatus) enemyObject.GetComponent(typeof(PlayerStatus));
     		player.TakeDamage(damage, getAttacker());
        }
	}

	/// <summary>
	/// Maps the projectile's own tag, Player1 to Player4, onto 1 to 4, and any other tag onto 0.
	/// </summary>
	public int getAttacker(){
		int whoIsMyDaddy = 0;
		if(tag == "Player1")
			whoIsMyDaddy = 1;
		else if(tag == "Player2")
			whoIsMyDaddy = 2;
		else if(tag == "Player3")
			whoIsMyDaddy = 3;
		else if(tag == "Player4")
			whoIsMyDaddy = 4;

		return whoIsMyDaddy;
	}

}

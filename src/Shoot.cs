using UnityEngine;

public class Shoot : MonoBehaviour 
{
	// The object that is to be instantiated (the projectile)
	public GameObject projectile;
	public int secondsUntilProjectileIsDestroyed = 2;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void ShootProjectile()
	{
		// Spawns 15 units along the local back axis, in this object's space, so rotation and scale
		// apply.
		GameObject bullet = Instantiate(projectile, transform.TransformPoint(Vector3.forward * -15), transform.rotation) as GameObject;
			// The projectile takes the shooter's tag.
			bullet.tag = gameObject.transform.tag;
		
			Destroy(bullet, secondsUntilProjectileIsDestroyed);
	}
}

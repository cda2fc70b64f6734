/*
 * Reads the first joystick each frame to drive one player's craft while StageGUI is not paused. It
 * caps speed, charges and releases a boost, thrusts, uses the held power-up, fires through Shoot,
 * and turns the craft to face the left stick. Power-up codes come from the PlayerStatus on the
 * same object; using one sets the code to 0 and destroys player-one HUD icons with a matching tag.
 * Timed effects share initialTime, counting and timedPU. The expiry block reads them before the
 * use block can start a new effect.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour {
	public int acceleration = 500;
	public int maxspeed = 700;
	public bool paused;
	/// <summary>
	/// This is the number of seconds between shots: 0.5 normally and 0.1 while the attack-speed
	/// effect runs.
	/// </summary>
	public double fireRate = 0.5;
	private float initialTime;
	/// <summary>
	/// This holds the Time.time after which the next shot is allowed.
	/// </summary>
	private double nextFire;
	private bool counting;
	private bool charging;
	private float duration;
	/// <summary>
	/// This is how many seconds the boost button must be held to reach a full charge.
	/// </summary>
	public float boostMaxDuaration = 3f;
	private int powerUp;
	private PlayerStatus playerStatus;
	private string player;

	/// <summary>
	/// The charge level runs from 0 to 3. previousCharge keeps the last level, so the charge type
	/// is announced only when the level changes.
	/// </summary>
	private int currentCharge;
	private int previousCharge;
	
	private Vector3 LookAngle;
	
	//power up constants
	private int INVINCIBLE = 1;
	private int TIME_BOMB = 2;
	private int ATTACK_SPEED=3;
	private int EMP = 4;
	
	private int timedPU=1;
	
	void Start () {
		playerStatus = (PlayerStatus) gameObject.GetComponent(typeof(PlayerStatus));
		// This is the tag of this object, which the EMP branch uses to skip the player's own
		// craft.
		player = playerStatus.tag;
	}
	
	// Update is called once per frame
	void Update () {
		powerUp = playerStatus.getCurrentPowerUp();
		
		
		// All child emitters are switched off every frame and switched back on only while thrust
		// is held, so particles show only during thrust.
		Component[] emitters = this.GetComponentsInChildren (typeof(ParticleEmitter));
        foreach (ParticleEmitter emitter  in emitters ) {
			emitter.emit = false;
        }
		if(!StageGUI.paused) {
			
			// For example, a speed of 900 with maxspeed 700 is scaled down to 700, keeping the
			// direction.
			if(rigidbody.velocity.magnitude > maxspeed) {
				rigidbody.velocity = rigidbody.velocity.normalized * maxspeed;
			}
	
			if(Input.GetKey (KeyCode.Joystick1Button4)) {
				charging = true;
				duration += Time.deltaTime;
				
				// With boostMaxDuaration at 3, holding for less than 0.3 s gives level 0. Less
				// than 1.5 s gives level 1, less than 3 s gives level 2, and anything longer gives
				// level 3.
				if(duration/boostMaxDuaration < .1f) {
					previousCharge = currentCharge;
					currentCharge = 0;
				}
				else if(duration/boostMaxDuaration < .5f) {
					previousCharge = currentCharge;
					currentCharge = 1;
				}
				else if(duration/boostMaxDuaration < 1f) {
					previousCharge = currentCharge;
					currentCharge = 2;
				}
				else {
					previousCharge = currentCharge;
					currentCharge = 3;
				}
				if(previousCharge != currentCharge) {
					NewGameScript.setChargeType(transform, currentCharge);
				}
			}
			if(Input.GetKeyUp(KeyCode.Joystick1Button4)) {
				// The boost adds 0.15 × (rigidbody.velocity.z + maxspeed × held fraction) as a
				// velocity change along local forward, with the fraction capped at 1. For example,
				// holding 1.5 s of 3 at velocity.z 100 with maxspeed 700 gives 0.15 × 450 = 67.5.
				if(duration > boostMaxDuaration) {
					rigidbody.AddRelativeForce(new Vector3(0, 0, .15f * (rigidbody.velocity.z + maxspeed)),ForceMode.VelocityChange);
				}
				else {
					rigidbody.AddRelativeForce(new Vector3(0, 0, .15f * (rigidbody.velocity.z + maxspeed * (duration/boostMaxDuaration))),ForceMode.VelocityChange);
				}
				
				// Resetting here restarts the next charge from 0 and shows level 0 again.
				duration = 0;
				charging = false;
				previousCharge = currentCharge;
				currentCharge = 0;
				NewGameScript.setChargeType(transform, currentCharge);
			}
			if(Input.GetKey(KeyCode.Joystick1Button0)) {
			// Thrust is added every frame the button is held.
			rigidbody.AddRelativeForce(0,0,acceleration);
					foreach (ParticleEmitter emitter  in emitters ) {
						emitter.emit = true;
					}
			
			}
		
			// Timed effects end 5 seconds after activation, or when another timed power-up (codes 2
			// to 4) is used, so the effect recorded in timedPU is undone before it is replaced.
			if(counting == true && (Time.time - initialTime > 5.0f || Input.GetKey (KeyCode.Joystick1Button1) && powerUp > 1 && powerUp < 5))
			{
				if(timedPU==INVINCIBLE)
				{
					playerStatus.disableInvinsible();
					
					// The shield instance is found by the clone name it gets when instantiated in
					// the code 2 branch.
					GameObject shield =this.GetChild("EffectShield(Clone)");
					Destroy(shield);
					
				}
				if(timedPU==TIME_BOMB)
				{
					fireRate = 0.5;
				}
				if(timedPU==ATTACK_SPEED)
				{
					fireRate = 0.5;
					
					GameObject attack =this.GetChild("EffectPower(Clone)");
					Destroy(attack);
				
				}
				counting = false;
			}
			
			// The codes are: 1 heals 20 at once; 2 gives timed invincibility with a shield effect;
			// 3 starts a timed effect; 4 sets fireRate to 0.1 for a time; 5 puts the other
			// players' rigidbodies to sleep. powerUp was read at the top of Update, so at most one
			// of these branches runs.
			if(Input.GetKey (KeyCode.Joystick1Button1) && powerUp > 0) {
				if(powerUp == 1) {
					playerStatus.addHealth(20);
					playerStatus.setPowerUp(0);
					GameObject[] healthIcons = GameObject.FindGameObjectsWithTag("P1HealthIcon");
					foreach(GameObject icon in healthIcons)
					{
						Destroy(icon);
					}
				}
				if(powerUp == 2) {
					initialTime=Time.time;
					counting=true;
					timedPU = INVINCIBLE;
					playerStatus.setInvincible();
					
					GameObject effectShield = (GameObject)Instantiate(playerStatus.getShieldEffect(), gameObject.transform.position, gameObject.transform.rotation);
     				effectShield.transform.parent = gameObject.transform;
     				effectShield.transform.localScale = new Vector3 (10, 7, 10);
					
					playerStatus.setPowerUp(0);
					GameObject[] invincibleIcons = GameObject.FindGameObjectsWithTag("P1InvincibleIcon");
					foreach(GameObject icon in invincibleIcons)
					{
						Destroy(icon);
					}
				}
				if(powerUp == 3) {
					initialTime=Time.time;
					counting=true;
					timedPU = TIME_BOMB;
					
					playerStatus.setPowerUp(0);
					GameObject[] mineIcons = GameObject.FindGameObjectsWithTag("P1MineIcon");
					foreach(GameObject icon in mineIcons)
					{
						Destroy(icon);
					}
				}
				if(powerUp == 4) {
					 initialTime=Time.time;
					counting=true;
					timedPU = ATTACK_SPEED;
					fireRate = 0.1;
					
					GameObject effectAttackSpeed = (GameObject)Instantiate(playerStatus.getAttackEffect(), gameObject.transform.position, gameObject.transform.rotation);
     				effectAttackSpeed.transform.parent = gameObject.transform;
     				effectAttackSpeed.transform.localScale = new Vector3 (3.33f, 3.33f, 3.33f);
					
					playerStatus.setPowerUp(0);
					GameObject[] weaponIcons = GameObject.FindGameObjectsWithTag("P1WeaponIcon");
					foreach(GameObject icon in weaponIcons)
					{
						Destroy(icon);
					}
				}
				if(powerUp == 5) {
				GameObject other = GameObject.FindGameObjectWithTag("Player1");
				// The tag comparison skips this player's own craft.
				if(other != null && other.tag != player) 
				{
					other.rigidbody.Sleep ();
				}
				
				other = GameObject.FindGameObjectWithTag("Player2");
				if(other != null && other.tag != player) 
				{
					other.rigidbody.Sleep ();
				}
				
				other = GameObject.FindGameObjectWithTag("Player3");
				if(other != null && other.tag != player) 
				{
					other.rigidbody.Sleep ();
				}
				
				other = GameObject.FindGameObjectWithTag("Player4");
				if(other != null && other.tag != player) 
				{
					other.rigidbody.Sleep ();
				}
				
				playerStatus.setPowerUp(0);
				GameObject[] empIcons = GameObject.FindGameObjectsWithTag("P1EmpIcon");
				foreach(GameObject icon in empIcons)
				{
					Destroy(icon);
				}
					
				}
			}
			
			// For example, a shot at Time.time 10.0 with fireRate 0.5 blocks the next shot until
			// after 10.5.
			if (Input.GetKey (KeyCode.Joystick1Button2) && Time.time > nextFire) {
				nextFire = Time.time + fireRate;
				Shoot shoot = (Shoot) GetComponent(typeof(Shoot));
				shoot.ShootProjectile();
				
				
			}
			
			
			
			// The craft turns only while the stick is off centre, so it keeps its heading when the
			// stick is released. This also keeps LookRotation from receiving a zero vector.
			if (Input.GetAxis ("L_XAxis_1") != 0 || Input.GetAxis ("L_YAxis_1") != 0)
			{
	 		    LookAngle = new Vector3(Input.GetAxis ("L_XAxis_1"), 0, Input.GetAxis ("L_YAxis_1"));
    			this.transform.localRotation = Quaternion.LookRotation(LookAngle);
				
			
				
			}
			
		}
	}
	
	public GameObject GetChild(string name)
    {
        // Passing true includes inactive children. The search covers this object and all its
        // descendants, and returns the first match by name or null.
        Component[] list = GetComponentsInChildren(typeof(Transform), true);
        foreach (Transform child in list)
        {
            if (child.gameObject.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }
}

/*
 * Drives the ship bound to joystick 2 every frame. It caps the ship's speed, and while button 0 is
 * held it thrusts and lights the child particle emitters. Holding button 4 charges a forward boost
 * that is applied as a velocity change on release. Button 2 fires through the Shoot component at a
 * pace limited by fireRate, the ship turns to face the left stick, and button 1 spends the
 * power-up code held in PlayerStatus. Start must cache PlayerStatus before Update runs, and the
 * timed power-ups share one timer made of counting, initialTime and timedPU.
 */
using UnityEngine;

public class JoystickController2 : MonoBehaviour 
{
	/// <summary>
	/// Force added along the ship's local forward axis on every frame that button 0 is held.
	/// </summary>
	public int acceleration = 500;
    /// <summary>
    /// Cap on velocity magnitude, enforced at the start of each unpaused frame; it also sets the
    /// size of a full boost on release.
    /// </summary>
    public int maxspeed = 700;
    public bool paused;
    /// <summary>
    /// Minimum seconds between shots: the attack speed power-up sets it to .1, and when a timed
    /// power-up ends the code sets it back to .5.
    /// </summary>
    public double fireRate = 0.5f;
    /// <summary>
    /// Seconds that button 4 must be held for a full boost; the charge levels are fractions of this
    /// value.
    /// </summary>
    public float boostMaxDuaration = 3.0f;

    private float initialTime;
    /// <summary>
    /// Time.time that must be passed before button 2 fires again.
    /// </summary>
    private double nextFire = 0.0;
    private Vector3 LookAngle = new Vector3();

    /// <summary>
    /// True while a timed power-up runs; initialTime holds when it started.
    /// </summary>
    private bool counting = false;
    private bool charging = false;
    /// <summary>
    /// Seconds that button 4 has been held in the current charge; it resets to zero on release.
    /// </summary>
    private float duration = 0f;
    private int powerUp;
	private PlayerStatus playerStatus;
	private string player;

    /// <summary>
    /// Charge level from 0 to 3; previousCharge holds the level from the frame before, so that
    /// setChargeType is called only when the level changes.
    /// </summary>
    private int currentCharge = 0, previousCharge = 0;
	
	/// <summary>
	/// Codes stored in timedPU. Each is one below the power-up code it comes from: power-up 2 sets
	/// INVINCIBLE (1), 3 sets TIME_BOMB (2) and 4 sets ATTACK_SPEED (3).
	/// </summary>
	private int INVINCIBLE = 1, TIME_BOMB = 2, ATTACK_SPEED = 3, EMP = 4;



    private int timedPU = 1;
	
	void Start ()
	{
		// PlayerStatus must be on the same GameObject, and its tag is kept so that power-up code 5
		// can skip this ship.
		playerStatus = (PlayerStatus) this.gameObject.GetComponent (typeof(PlayerStatus));
		player = playerStatus.tag;
	}


    void Update()
    {
        powerUp = playerStatus.getCurrentPowerUp();

        // Every emitter is switched off each frame, even while paused, and switched back on below
        // only while thrust is held, so the flame shows only on held frames.
        Component[] emitters = GetComponentsInChildren(typeof(ParticleEmitter));

        foreach (ParticleEmitter em in emitters)
        {

            em.emit = false;
        }

        if (!StageGUI.paused)
        {
            // Example: a velocity of magnitude 800 with maxspeed 700 is rescaled to 700 in the
            // same direction. This runs before this frame's thrust is added.
            if (rigidbody.velocity.magnitude > maxspeed)
            {
                rigidbody.velocity = rigidbody.velocity.normalized * maxspeed;
            }

            if (Input.GetKey(KeyCode.Joystick2Button4))
            {

                charging = true;

                duration += Time.deltaTime;


                // With boostMaxDuaration at 3, a hold under 0.3 s gives level 0, under 1.5 s gives
                // level 1, under 3 s gives level 2, and 3 s or more gives level 3.
                if (duration / boostMaxDuaration < .1f)
                {
                    previousCharge = currentCharge;
                    currentCharge = 0;

                }
                else if (duration / boostMaxDuaration < .5f)
                {
                    previousCharge = currentCharge;
                    currentCharge = 1;
                }
                else if (duration / boostMaxDuaration < 1)
                {
                    previousCharge = currentCharge;
                    currentCharge = 2;
                }
                else
                {
                    previousCharge = currentCharge;
                    currentCharge = 3;
                }

                // The level goes to NewGameScript only when it changes, not on every held frame.
                if (previousCharge != currentCharge)
                {
                    NewGameScript.setChargeType(transform, currentCharge);
                }
            }


            if (Input.GetKeyUp(KeyCode.Joystick2Button4))
            {
                // The boost is 0.15 times the sum of the rigidbody's z velocity and maxspeed
                // scaled by the charged fraction, and the fraction stops at 1. With a z velocity
                // of 0, holding 1.5 s of 3 gives 0.15 × 350 = 52.5, and any hold past 3 s gives
                // 0.15 × 700 = 105.
                if (duration > boostMaxDuaration)
                {
                    rigidbody.AddRelativeForce(new Vector3(0, 0, 0.15f * (rigidbody.velocity.z + maxspeed)), ForceMode.VelocityChange);
                }
                else
                {
                    rigidbody.AddRelativeForce(new Vector3(0, 0, 0.15f * (rigidbody.velocity.z + maxspeed * (duration / boostMaxDuaration))), ForceMode.VelocityChange);
                }

                // Resetting here starts the next charge from zero, and level 0 is sent to
                // NewGameScript even if the level was already 0.
                duration = 0f;
                charging = false;

                previousCharge = currentCharge;
                currentCharge = 0;
                NewGameScript.setChargeType(transform, currentCharge);

            }

            if (Input.GetKey(KeyCode.Joystick2Button0))
            {
                // Uses the default force mode, so thrust builds up only while the button stays
                // down and the speed cap above bounds it.
                rigidbody.AddRelativeForce(0, 0, acceleration);

                foreach (ParticleEmitter em in emitters)
                {

                    em.emit = true;
                }

            }


            // Timed effects end more than 5 s after use. Only one is tracked, so using another timed
            // one (codes 2 to 4) before then ends it first, and then restarts the clock.
            if (counting && (Time.time - initialTime > 5 || Input.GetKey(KeyCode.Joystick2Button1) && powerUp > 1 && powerUp < 5))
            {
                // Each end step undoes what its start did. For INVINCIBLE, invincibility is
                // switched off and the shield child is destroyed. For TIME_BOMB, fireRate is set
                // to .5. For ATTACK_SPEED, fireRate is set to .5 and the power effect child is
                // destroyed.
                if (timedPU == INVINCIBLE)
                {
					playerStatus.disableInvinsible();
					GameObject shield = GetChild("EffectShield(Clone)");
					Destroy(shield);
                }

                if (timedPU == TIME_BOMB)
                {
                    fireRate = .5f;
                }
                if (timedPU == ATTACK_SPEED)
                {
                    fireRate = .5f;
					GameObject power = GetChild("EffectPower(Clone)");
					Destroy(power);
                }

                counting = false;

            }

            // Every case calls setPowerUp(0) after applying its effect and destroys the matching
            // HUD icons by tag. Codes above 5 match no case and are left as they are.
            if (Input.GetKey(KeyCode.Joystick2Button1) && powerUp > 0)
            {

                switch (powerUp)
                {
                    case 1:
						playerStatus.addHealth(20);
                        playerStatus.setPowerUp(0);
                        GameObject[] healthIcons = GameObject.FindGameObjectsWithTag("P2HealthIcon");
                        foreach (GameObject icon in healthIcons)
                        {
                            Destroy(icon);
                        }
                        break;

                    case 2:

                        // Starting a timed power-up records the start time and which effect to
                        // undo when the timer ends.
                        initialTime = Time.time;
                        counting = true;
                        timedPU = INVINCIBLE;
						playerStatus.setInvincible();
						// Instantiate adds (Clone) to the copy's name, and the end step finds the
						// copy by that name. Parenting the copy to the ship keeps it on the ship
						// as it moves.
						GameObject effectShield = Instantiate(playerStatus.getShieldEffect(), 
						                                          this.gameObject.transform.position,
						                                          this.gameObject.transform.rotation) as GameObject;
						
						effectShield.transform.parent = this.gameObject.transform;			
						effectShield.transform.localScale = new Vector3(10f, 7f, 10f);
						

                        playerStatus.setPowerUp(0);
                        GameObject[] invincibleIcons = GameObject.FindGameObjectsWithTag("P2InvincibleIcon");
                        foreach (GameObject icon in invincibleIcons)
                        {
                            Destroy(icon);
                        }
                        break;

                    // Code 3 only starts the timer; when the timer ends, its step sets fireRate to
                    // .5.
                    case 3:

                        initialTime = Time.time;
                        counting = true;
                        timedPU = TIME_BOMB;
                        playerStatus.setPowerUp(0);

                        GameObject[] mineIcons = GameObject.FindGameObjectsWithTag("P2MineIcon");
                        foreach (GameObject icon in mineIcons)
                        {
                            Destroy(icon);
                        }
                        break;

                    case 4:
                        initialTime = Time.time;
                        counting = true;
                        timedPU = ATTACK_SPEED;
                        // At .1, the fire check below allows up to ten shots a second instead of
                        // two.
                        fireRate = .1f;
						GameObject effectAttackSpeed = Instantiate(playerStatus.getAttackEffect(), 
						                                          this.gameObject.transform.position,
						                                          this.gameObject.transform.rotation) as GameObject;
						
						effectAttackSpeed.transform.parent = this.gameObject.transform;
						
						effectAttackSpeed.transform.localScale = new Vector3(3.33f, 3.33f, 3.33f);
						
                        playerStatus.setPowerUp(0);
                        GameObject[] weaponIcons = GameObject.FindGameObjectsWithTag("P2WeaponIcon");
                        foreach (GameObject icon in weaponIcons)
                        {
                            Destroy(icon);
                        }
                        break;
                    case 5:
                        // Each of the four player tags is looked up in turn. Every ship other than
                        // this one has its rigidbody put to sleep, and players that are not
                        // present are skipped by the null check.
                        GameObject other = GameObject.FindGameObjectWithTag("Player1");
                        if (other != null && other.tag != player)
                        {
                            other.rigidbody.Sleep();
                        }
                        other = GameObject.FindGameObjectWithTag("Player2");
                        if (other != null && other.tag != player)
                        {
                            other.rigidbody.Sleep();
                        }
                        other = GameObject.FindGameObjectWithTag("Player3");
                        if (other != null && other.tag != player)
                        {
                            other.rigidbody.Sleep();
                        }
                        other = GameObject.FindGameObjectWithTag("Player4");
                        if (other != null && other.tag != player)
                        {
                            other.rigidbody.Sleep();
                        }

                        playerStatus.setPowerUp(0);
                        GameObject[] empIcons = GameObject.FindGameObjectsWithTag("P2EmpIcon");
                        foreach (GameObject icon in empIcons)
                        {
                            Destroy(icon);
                        }
                        break;
                }
            }



            if (Input.GetKey(KeyCode.Joystick2Button2))
            {
                // The Shoot component must be on this object. Example: with fireRate .5, a held
                // button fires at Time.time 10.0 and not again until after 10.5.
                if (Time.time > nextFire)
                {
                    nextFire = Time.time + fireRate;
                    Shoot shootScript = (Shoot)GetComponent(typeof(Shoot));
                    shootScript.ShootProjectile();
                }
            }
    
                // The heading changes only while the stick is off centre, so letting go keeps the
                // last facing. A stick at (1, 0) gives LookRotation of (1, 0, 0), which turns the
                // ship to face +x.
                if (Input.GetAxis("L_XAxis_2") != 0 || Input.GetAxis("L_YAxis_2") != 0)
                {
                    LookAngle = new Vector3(Input.GetAxis("L_XAxis_2"), 0, Input.GetAxis("L_YAxis_2"));
                    this.transform.localRotation = Quaternion.LookRotation(LookAngle);
                }
            
        }
    }

    /// <summary>
    /// Searches this object and all its descendants, inactive ones included, and returns the first
    /// whose name matches exactly, or null if none does.
    /// </summary>
    public GameObject GetChild(string name)
    {
        Component[] children = this.GetComponentsInChildren(typeof(Transform), true);

        foreach (Transform t in children)
        {
            if (t.gameObject.name == name)
            {
                return t.gameObject;
            }
        }

        return null;
    }


}

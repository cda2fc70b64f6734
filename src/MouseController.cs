/*
 * Drives a player ship each frame from keyboard and mouse: it caps speed, charges a boost while
 * Space is held and releases it as a forward impulse, thrusts on left mouse, fires on right mouse
 * at a limited rate, and spends a stored power-up on LeftControl. It reads its settings and the
 * stored power-up from the PlayerStatus component on the same object, in Start and at the top of
 * each Update. Timed power-ups share initialTime, counting and timedPU, and the expiry check runs
 * before the switch that can start a new one. Charge levels go to NewGameScript only when they
 * change.
 */
using UnityEngine;  
  
public class MouseController : MonoBehaviour  
{  
            public int acceleration = 500;  
            /// <summary>
            /// Time.time when the running timed power-up started; the expiry check compares against
            /// it with a 5 second limit.
            /// </summary>
            private float initialTime;  
            /// <summary>
            /// Earliest Time.time at which the next shot may fire.
            /// </summary>
            private double nextFire;  
            public int maxspeed = 700;
            public double fireRate = 0.5;
            private bool counting = false;
            
			private bool charging = false;
			public float boostMaxDuaration = 3.0f;
			/// <summary>
			/// Seconds Space has been held in the current charge; reset to 0 on release.
			/// </summary>
			private float duration = 0;
			
			private int powerUp;
			private int INVINCIBLE = 1;
			private int TIME_BOMB = 2;
			private int ATTACK_SPEED = 3;
			private int EMP = 4;
			
			/// <summary>
			/// Uses the INVINCIBLE, TIME_BOMB and ATTACK_SPEED codes, which are one lower than the
			/// stored power-up codes: stored 2 sets INVINCIBLE (1).
			/// </summary>
			private int timedPU = 1;
			
			public bool paused;
			private PlayerStatus playerStatus;
			private string player;
			
			/// <summary>
			/// Charge level 0 to 3; previousCharge lets Update report only changes.
			/// </summary>
			private int currentCharge;
			private int previousCharge;
			
			void Start(){
				playerStatus = gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
				// The tag names the player, such as "Player2"; player[6] is then '2' and builds
				// icon tags like "P2HealthIcon".
				player = playerStatus.tag;
				boostMaxDuaration = playerStatus.getMaxBoostTime();
				fireRate = playerStatus.getFireRate();
			}
			
			void Update(){
				
            powerUp = playerStatus.getCurrentPowerUp();
            //Particle emission off
            Component[] emitters = gameObject.GetComponentsInChildren(typeof(ParticleEmitter));
            foreach (ParticleEmitter emt in emitters) {
                emt.emit = false;
            }
            // While paused no input is handled, but the emitters above still go off.
            if(!StageGUI.paused){
			      
            // A magnitude of 900 with maxspeed 700 is scaled to 700 in the same direction.
            if(rigidbody.velocity.magnitude > maxspeed){  
				rigidbody.velocity = rigidbody.velocity.normalized * maxspeed;  
			}  
            if (Input.GetKey (KeyCode.Space)) {
				charging = true;
				duration += Time.deltaTime;
				
				// With boostMaxDuaration 3, holding 1 s gives 0.33, level 1; 2.4 s gives 0.8,
				// level 2; 3 s or more gives level 3.
				if (duration / boostMaxDuaration < 0.1f) {
					previousCharge = currentCharge;
					currentCharge = 0;
				} else if (duration / boostMaxDuaration < 0.5f) {
					previousCharge = currentCharge;
					currentCharge = 1;
				} else if (duration / boostMaxDuaration < 1.0f) {
					previousCharge = currentCharge;
					currentCharge = 2;
				} else {
					previousCharge = currentCharge;
					currentCharge = 3;
				}
				if (previousCharge != currentCharge) {
					NewGameScript.setChargeType(transform,currentCharge);
				}

			}
			//Boost
			if (charging==true && Input.GetKeyUp(KeyCode.Space)) {
				// The fraction of maxspeed is capped at 1 by this branch. With maxspeed 700,
				// velocity.z 100 and 1.5 of 3 s held, the impulse is 0.15*(100+350)=67.5.
				if (duration > boostMaxDuaration) {
					rigidbody.AddRelativeForce(new Vector3(0,0,0.15f*(rigidbody.velocity.z + maxspeed)),ForceMode.Impulse);
					
				} else {
					rigidbody.AddRelativeForce(new Vector3(0,0,0.15f*(rigidbody.velocity.z + maxspeed*(duration/boostMaxDuaration))),ForceMode.Impulse);
				}
				// Resetting here makes the next press charge from zero and sends level 0.
				duration = 0.0f;
				charging = false;
				previousCharge = currentCharge;
				currentCharge = 0;
				NewGameScript.setChargeType(transform,currentCharge);
			}
			//Foward
            if (Input.GetKey(KeyCode.Mouse0)) {
					rigidbody.AddRelativeForce (0, 0, acceleration);   
					//Particle emission
					foreach (ParticleEmitter emt in emitters) {
						emt.emit=true;
					}
			}
			//shoot
			if (Input.GetKey(KeyCode.Mouse1)) { 
				// With fireRate 0.5, a shot at 2.0 s sets nextFire to 2.5, so holding fires about
				// twice a second.
				if (Time.time > nextFire )
				{ 
				  nextFire = Time.time + fireRate; 
				  Shoot shoot = GetComponent (typeof(Shoot)) as Shoot;
				  shoot.ShootProjectile ();	  
				}  
			}
			
			// Timed power-ups share one timer and end 5 s after activation; activating another
			// (codes 2 to 4) ends the running one first and restarts it.
			if(counting == true && ((Time.time - initialTime) > 5 || Input.GetKey(KeyCode.LeftControl) && powerUp > 1 && powerUp < 5)){
				// Each branch undoes what its activation did: it restores fireRate from
				// PlayerStatus and removes the effect child by its clone name.
				if (timedPU == INVINCIBLE) {
					playerStatus.disableInvinsible();
					GameObject EffectShield = GetChild ("EffectShield(Clone)");
					Destroy (EffectShield);
				} 
				if(timedPU == TIME_BOMB){
					fireRate = playerStatus.getFireRate();
				} 
				if(timedPU == ATTACK_SPEED){
					fireRate = playerStatus.getFireRate();
					GameObject EffectAttack= GetChild ("EffectPower(Clone)");
					Destroy (EffectAttack);
				}
				counting = false;
			}

			// Holding LeftControl uses the stored power-up; setPowerUp(0) makes each one fire only
			// once. A ship tagged PlayerN removes the PN icons.
			if(Input.GetKey(KeyCode.LeftControl))
			if(powerUp > 0)
			switch(powerUp) {
				case 1:
					// Health is applied at once; it does not start the timer.
					playerStatus.addHealth(20);
					playerStatus.setPowerUp(0);
					GameObject[] destroyHealth = GameObject.FindGameObjectsWithTag("P" + player[6] + "HealthIcon");
					foreach (GameObject go in destroyHealth){
						Destroy(go);
					}
					break;
				case 2:
					initialTime = Time.time;
					counting = true;
					timedPU = INVINCIBLE;
					playerStatus.setInvincible();
					GameObject effectShield = Instantiate(playerStatus.getShieldEffect(), gameObject.transform.position, gameObject.transform.rotation) as GameObject;
					// Parenting makes the shield follow the ship and lets GetChild find it at
					// expiry.
					effectShield.transform.parent = gameObject.transform;
							effectShield.transform.localScale = new Vector3(10,7,10);
					playerStatus.setPowerUp(0);
					GameObject[] destroyInvin = GameObject.FindGameObjectsWithTag("P" + player[6] + "InvincibleIcon");
					foreach (GameObject go in destroyInvin){
						Destroy(go);
					}
					break;
				case 3:
					initialTime = Time.time;
					counting = true;
					timedPU = TIME_BOMB;
					playerStatus.setPowerUp(0);
					GameObject[] destroyMine = GameObject.FindGameObjectsWithTag("P" + player[6] + "MineIcon");
					foreach (GameObject go in destroyMine){
						Destroy(go);
					}
					break;
				case 4:
					initialTime = Time.time;
					counting = true;
					timedPU = ATTACK_SPEED;
					// Allows up to ten shots a second until expiry restores the PlayerStatus
					// value.
					fireRate = 0.1;
					GameObject effectAtt = Instantiate (playerStatus.getAttackEffect(), gameObject.transform.position, gameObject.transform.rotation) as GameObject;
							effectAtt.transform.parent = gameObject.transform;
							effectAtt.transform.localScale = new Vector3(3.33f, 3.33f, 3.33f);
					playerStatus.setPowerUp(0);
					GameObject[] destroyAttack = GameObject.FindGameObjectsWithTag("P" + player[6] + "WeaponIcon");
					foreach (GameObject go in destroyAttack){
						Destroy(go);
					}
					break;
				case 5:
					// Calls Sleep on the rigidbody of every other PlayerN ship found; the ship's
					// own tag is skipped, and no timer starts.
					GameObject opponent = GameObject.FindGameObjectWithTag("Player1");
				if(opponent!= null && opponent.tag!=player)
					opponent.rigidbody.Sleep();
				opponent = GameObject.FindGameObjectWithTag("Player2");
				if(opponent!= null && opponent.tag!=player)
					opponent.rigidbody.Sleep();
				opponent = GameObject.FindGameObjectWithTag("Player3");
				if(opponent!= null && opponent.tag!=player)
					opponent.rigidbody.Sleep();
				
			    opponent = GameObject.FindGameObjectWithTag("Player4");
				if(opponent!= null && opponent.tag!=player)
					opponent.rigidbody.Sleep();
				playerStatus.setPowerUp(0);
					GameObject[] destroyEmp = GameObject.FindGameObjectsWithTag("P" + player[6] + "EmpIcon");
					foreach (GameObject go in destroyEmp){
						Destroy(go);
					}
					
		    break;
			}
			}
        }
        
		/// <summary>
		/// Searches the object itself and all children, inactive ones included, and returns the
		/// first whose name matches exactly, or null if none does.
		/// </summary>
		public GameObject GetChild(string name){
				Component[] trans;
			     
			     trans = gameObject.GetComponentsInChildren(typeof(Transform),true );
			     foreach( Transform t in trans) {
			         if( t.gameObject.name == name ) {
			             return t.gameObject;
			         }
			     }
		
			     return null;
		}
}

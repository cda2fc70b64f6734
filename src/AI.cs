/*
 * Drives every ship whose player is marked as computer-controlled in NewGameScript. On the first
 * Update it finds the ships in the scene by their clone names, built from each player's
 * ShipInputSelectGUI choice and a color letter. After that, every frame it passes each AI ship to
 * AIRoutine, with the other ships as enemies. AIRoutine picks the nearest enemy and acts by
 * distance band: below T1 a rare lunge, below T2 turning away and thrusting, below T3 chasing with
 * random shots, and beyond that chasing only.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
		public GameObject ship1;
		public GameObject ship2;
		public GameObject ship3;
		public GameObject ship4;
		public GameObject projectile;
		/// <summary>
		/// True until the scene lookup in Update has run; it is cleared after that first pass, so
		/// the lookup does not repeat.
		/// </summary>
		public bool NotInst = true;
		public float acceleration = 500f;
		public float maxspeed = 700f;
		/// <summary>
		/// Distance thresholds in x/z units, tested in ascending order in AIRoutine; they are
		/// static, so one value is shared by every AI instance.
		/// </summary>
		public static float T1=1f;
		public static float T2=5f;
		public static float T3=30f;
		public double fireRate = .5;
		private double nextFire;
		public int secondsUntilProjectileIsDestroyed = 2;//Bullets will self destroy after this time
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
		
				if (NotInst) {
						string player1ship;
						string player2ship;
						string player3ship;
						string player4ship;
						// Selections are zero-based and adding 1 gives the number in the clone
						// name, so a choice of 0 for player one finds "Ship1R(Clone)".
						player1ship = (ShipInputSelectGUI.player1Ship + 1).ToString ();
						player2ship = (ShipInputSelectGUI.player2Ship + 1).ToString ();
						player3ship = (ShipInputSelectGUI.player3Ship + 1).ToString ();
						player4ship = (ShipInputSelectGUI.player4Ship + 1).ToString ();
						ship1 = GameObject.Find ("Ship" + player1ship + "R(Clone)");
						ship2 = GameObject.Find ("Ship" + player2ship + "B(Clone)");
						// Ships three and four are looked up only when enough players were chosen;
						// otherwise those fields are left as they were.
						if (PlayerNumberSelectGUI.numPlayers > 2)
								ship3 = GameObject.Find ("Ship" + player3ship + "G(Clone)");
						if (PlayerNumberSelectGUI.numPlayers > 3)
								ship4 = GameObject.Find ("Ship" + player4ship + "Y(Clone)");
						NotInst = false;
		
				}
		
		
		
		
				// A null ship is skipped, and the enemies are passed in player order with the AI
				// ship itself left out.
				if (NewGameScript.player1AI == true && ship1 != null) {
						AIRoutine (ship1, ship2, ship3, ship4);
				}
				if (NewGameScript.player2AI == true && ship2 != null) {
						AIRoutine (ship2, ship1, ship3, ship4);
				}
				if (NewGameScript.player3AI == true && ship3 != null) {
						AIRoutine (ship3, ship1, ship2, ship4);
				}
				if (NewGameScript.player4AI == true && ship4 != null) {
						AIRoutine (ship4, ship1, ship2, ship3);
				}
		}

		public void AIRoutine (GameObject computer, GameObject enemy1, GameObject enemy2, GameObject enemy3)
		{
				float dist1 = Mathf.Infinity;
				float dist2 = Mathf.Infinity;
				float dist3 = Mathf.Infinity;
				float Sdist = Mathf.Infinity;
		
		
				if (enemy1 != null) {
						// Distance is measured in the x/z plane only; y, the height, is ignored.
						dist1 = Mathf.Sqrt (Mathf.Pow (computer.transform.position.x - enemy1.transform.position.x, 2) + Mathf.Pow (computer.transform.position.z - enemy1.transform.position.z, 2));
				}
				// With two players, dist2 and dist3 stay Infinity and can never be the minimum, so
				// only enemy1 is considered.
				if (PlayerNumberSelectGUI.numPlayers > 2) {
						if (enemy2 != null) {
								dist2 = Mathf.Sqrt (Mathf.Pow (computer.transform.position.x - enemy2.transform.position.x, 2) + Mathf.Pow (computer.transform.position.z - enemy2.transform.position.z, 2));
						}
				}
				if (PlayerNumberSelectGUI.numPlayers > 3) {
						if (enemy3 != null) {
								dist3 = Mathf.Sqrt (Mathf.Pow (computer.transform.position.x - enemy3.transform.position.x, 2) + Mathf.Pow (computer.transform.position.z - enemy3.transform.position.z, 2));
						}
				}
				// Ties resolve to enemy1 first, then enemy2. If every enemy is missing, all three
				// distances are Infinity and the computer does nothing this frame.
				Sdist = Mathf.Min (dist1, Mathf.Min (dist2, dist3));
				if (Sdist == Mathf.Infinity)
						return;
				// Exact equality works because Sdist is one of the three values itself, not a
				// recomputed one.
				if (Sdist == dist1) {
						if (dist1 < T1) {
								// Integer Random.Range excludes its upper bound, so this draws 1
								// to 100 and lunges on about 1 frame in 100. Random.Range(8, 10)
								// gives 8 or 9, a factor of 0.8 or 0.9. With a world-space
								// velocity.z of 0 and maxspeed 700, the velocity change along
								// local forward is 0.15 × 560 = 84 or 0.15 × 630 = 94.5.
								if (Random.Range (1, 101) == 100) {
								computer.transform.LookAt (enemy1.transform.position);
								
						computer.rigidbody.AddRelativeForce (new Vector3 (0f, 0f, .15f * (computer.rigidbody.velocity.z + maxspeed * ((Random.Range(8, 10)/10f)))), ForceMode.VelocityChange);
								}
						} else if (dist1 < T2) {
								// Looks at the point mirrored through this ship, straight away
								// from the enemy.
								computer.transform.LookAt (2 * computer.transform.position - enemy1.transform.position);
								// The default force mode is used, so the effect of acceleration is
								// divided by the rigidbody's mass.
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
						} else if (dist1 < T3) {
								computer.transform.LookAt (enemy1.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
								// Draws 1 to 60, so it fires on about one frame in 60 while in
								// this band, and the shot rate follows the frame rate.
								if (Random.Range (1, 61) == 60) {
										// The bullet spawns at the ship's local point (0, 0, -15),
										// carried into world space, with the ship's rotation.
										GameObject bullet = Instantiate (projectile, computer.transform.TransformPoint (Vector3.forward * -15), computer.transform.rotation) as GameObject;
										// The bullet takes the firing ship's tag, so its hits are
										// credited to that ship.
										bullet.transform.tag = computer.transform.tag;
										// The bullet is removed after that many seconds even if it
										// hits nothing.
										Destroy (bullet, secondsUntilProjectileIsDestroyed);
								}
						} else {
								computer.transform.LookAt (enemy1.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
						}
				} else if (Sdist == dist2) {
						if (dist2 < T1) {
								if (Random.Range (1, 101) == 100) {
								computer.transform.LookAt (enemy2.transform.position);
						computer.rigidbody.AddRelativeForce (new Vector3 (0f, 0f, .15f * (computer.rigidbody.velocity.z + maxspeed * ((Random.Range(8, 10) / 10f)))), ForceMode.VelocityChange);
								}
						} else if (dist2 < T2) {
								computer.transform.LookAt (2 * computer.transform.position - enemy2.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
						} else if (dist2 < T3) {
								computer.transform.LookAt (enemy2.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
								if (Random.Range (1, 61) == 60) {
										GameObject bullet = Instantiate (projectile, computer.transform.TransformPoint (Vector3.forward * -15), computer.transform.rotation) as GameObject;
										bullet.transform.tag = computer.transform.tag;
										Destroy (bullet, secondsUntilProjectileIsDestroyed);
								}
						} else {
								computer.transform.LookAt (enemy2.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
						}
				} else {
						// Reached when enemy3 is the nearest.
						if (dist3 < T1) {
								if (Random.Range (1, 101) == 100) {
								computer.transform.LookAt (enemy3.transform.position);
						computer.rigidbody.AddRelativeForce (new Vector3 (0f, 0f, .15f * (computer.rigidbody.velocity.z + maxspeed * ((Random.Range(8, 10) / 10f)))), ForceMode.VelocityChange);
								}
						} else if (dist3 < T2) {
								computer.transform.LookAt (2 * computer.transform.position - enemy3.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
						} else if (dist3 < T3) {
								computer.transform.LookAt (enemy3.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
								if (Random.Range (1, 61) == 60) {
										GameObject bullet = Instantiate (projectile, computer.transform.TransformPoint (Vector3.forward * -15), computer.transform.rotation) as GameObject;
										bullet.transform.tag = computer.transform.tag;
										Destroy (bullet, secondsUntilProjectileIsDestroyed);
								}
						} else {
								computer.transform.LookAt (enemy3.transform.position);
								computer.rigidbody.AddRelativeForce (0f, 0f, acceleration);
						}
				}
	
		}
}

/*
 * Aims the player's gun with an on-screen joystick, fires it from two UI buttons and tracks the
 * player's health. Start finds the joystick, buttons, health slider, missile label and
 * EnemyManager by tag, and registers this controller with the EnemyManager. Each frame,
 * crossHairMovement turns and clamps the aim, the machine gun fires while its button is held, and
 * one missile is launched per press. A win or a death saves the result and level index and loads
 * the GameOver scene; a timeout saves only the result.
 */
using UnityEngine;
using System.Collections;

public class JoyStickFPSController : MonoBehaviour
{
		private JoyStick joyStick;
		public GameObject joyStickObject;
		public GameObject crossHair;
		public GameObject crossHair2;
		private GunsManager gunManager;
		private float movementSpeed = 20f;
		public bool testingEnable = true;
		public float gunPowerController = 2;

		private int maxHealth;
		public int playerHealth = 200;
		public int playerMissiles = 6;
		public int hitPower = 100;
		public EnemyManager enemyManager;

		public bool isTank=false;
		private ShootListener shootListener;
		ShootListenerMissile missileListener;


		private GameObject fireParticles;
		public UISlider playerlifeSlider;
		private UILabel lblMissiles;

		public AudioSource gunSound;
		public AudioClip missile;
		public AudioClip machineGun;
		public AudioClip enemySniperFire; 

		void Start ()
		{
				joyStick = GameObject.FindGameObjectWithTag ("joystick").GetComponent<JoyStick> ();
				playerlifeSlider = GameObject.FindGameObjectWithTag ("playerLife").GetComponent <UISlider> ();

				// Scene indexes above 14 start with 130 health and all others with 100, replacing
				// any Inspector value. maxHealth is taken after this so the slider scale matches.
				if (Application.loadedLevel > 14) {
						playerHealth = 130;
				} else {
						playerHealth = 100;
				}
				movementSpeed = 20f;

				maxHealth = playerHealth;
				enemyManager = GameObject.FindGameObjectWithTag ("AllCars").GetComponent<EnemyManager> ();
				// GunsManager must be on the first child of this object.
				gunManager = transform.GetChild (0).GetComponent<GunsManager> ();

				shootListener = GameObject.FindGameObjectWithTag ("racepedal").GetComponent <ShootListener> ();
				enemyManager.joyStickFpsController = this.gameObject.GetComponent<JoyStickFPSController> ();

				missileListener = GameObject.FindGameObjectWithTag ("missileBtn").GetComponent <ShootListenerMissile> ();
				lblMissiles = GameObject.FindGameObjectWithTag ("lblMissiles").GetComponent<UILabel> ();
		}
		
		/// <summary>
		/// Static, so every instance shares this flag. startFire only logs it, and fire() clears it
		/// after 0.5 s.
		/// </summary>
		private static bool isFireShooted = false;

		void Update ()
		{
				crossHairMovement ();
		
				// isFired stays true for as long as the button is held, so startFire runs every
				// frame of the press; the gun sound starts only when it is not already playing.
				if (shootListener.isFired) {
						// With isTank false, tankRayCast spawns the bullet prefab instead of the
						// missile.
						isTank = false;
						if (gunSound.clip != machineGun || !gunSound.isPlaying) {
								gunSound.clip = machineGun;
								gunSound.Play ();
						}
						startFire ();					
				}
				if (missileListener.isFiredMissile) {
						// One missile is taken off only when one is launched. The 0 clamp keeps
						// the count from going negative.
						if (playerMissiles < 0) {
								playerMissiles = 0;
						}
						if (playerMissiles > 0) {
								playerMissiles--;
								isTank = true;
								// Clearing the flag makes one press fire one missile; when the
								// stock is empty the flag is left set and nothing launches.
								missileListener.isFiredMissile = false;
								gunSound.clip = missile;
								gunSound.Play ();
								startFire ();
						}
				}
				lblMissiles.text = playerMissiles.ToString (); 
		}

		public void updatePlayerHealth (int damage)
		{		
				playerHealth -= damage;
				Debug.Log (playerHealth + "player health **************");
				// The slider shows the share of the starting health that is left.
				playerlifeSlider.sliderValue = playerHealth / (float)maxHealth; 

				// fireParticles works as a once-only guard, so more damage before GameOver loads
				// does not start a second explosion or load. Example: maxHealth 100 and 30 damage
				// leave 70 and a slider value of 0.7.
				if (playerHealth <= 0) {
						Debug.Log ("Game Over"); 
						if (fireParticles == null) {
								fireParticles = Instantiate (enemyManager.explosionParticles, transform.position, transform.rotation) as GameObject;
								fireParticles.transform.parent = this.transform;
								PlayerPrefs.SetInt (GameSetting.KEY_LEVEL_ID, Application.loadedLevel);
								PlayerPrefs.SetString ("GameOver", "Crash");
								PlayerPrefs.Save ();
								Application.LoadLevel ("GameOver");
						}

				}
		}

		void crossHairMovement ()
		{
				Debug.DrawRay (transform.position, transform.TransformDirection (Vector3.forward) * gunPowerController * 50f);
				Ray ray = new Ray (crossHair.transform.position, transform.TransformDirection (Vector3.forward));
				RaycastHit hit;
				Physics.Raycast (ray, out hit, 50f * gunPowerController);

				movementSpeed = 20f;
				// The crosshair value sets the turn speed: up to 10 gives 4, up to 20 gives 8, up
				// to 30 gives 10, up to 40 gives 12, up to 50 gives 16, and anything larger keeps
				// 20. A value of 25 gives 10.
				if (gunManager.getCrossHairValue () <= 10) {
						movementSpeed = 4;
				} else if (gunManager.getCrossHairValue () <= 20) {
						movementSpeed = 8;
				} else if (gunManager.getCrossHairValue () <= 30) {
						movementSpeed = 10;
				} else if (gunManager.getCrossHairValue () <= 40) {
						movementSpeed = 12;
				} else if (gunManager.getCrossHairValue () <= 50) {
						movementSpeed = 16;
				}


				// Joystick y turns about the x axis with its sign flipped, and joystick x turns
				// about the y axis. Both are scaled by movementSpeed and frame time.
				transform.Rotate (joyStick.GetPosition ().y * -movementSpeed * Time.deltaTime, joyStick.GetPosition ().x * movementSpeed * Time.deltaTime, 0);

				// Euler angles come back between 0 and 360, so 320 means -40 degrees. Yaw between
				// 220 and 320 snaps to 320.1 and between 15 and 120 snaps to 14.9. Pitch between
				// 240 and 320 snaps to 320 and between 15 and 119 snaps to 15. Roll is always set
				// to zero.
				Vector3 euler = transform.localEulerAngles; 
				if (euler.y < 320 && euler.y > 220) {
						euler.y = 320.1f;
				}
				if (euler.y > 15 && euler.y < 120) {
						euler.y = 14.9f;
				}
				if (euler.x < 320 && euler.x > 240) {
						euler.x = 320f;
				}
				if (euler.x > 15 && euler.x < 119) {
						euler.x = 15;
				}
				euler.z = 0;
				transform.localEulerAngles = euler;

		}
		
		

		/// <summary>
		/// Spawns a bullet, then casts a ray 200 times gunPowerController long from the crosshair
		/// along the aim. A hit on an EnemyTroop or EnemyCar collider sends hitPower and the hit to
		/// EnemyManager, then checks whether the level is won. The hit collider must have at least
		/// one child.
		/// </summary>
		void rayCastDetect ()
		{
				firePlayerBullet ();
				float rayFireDistance = 200f;
				Ray ray = new Ray (crossHair.transform.position, transform.TransformDirection (Vector3.forward));

				Debug.DrawRay (crossHair.transform.position, transform.TransformDirection (Vector3.forward) * gunPowerController * rayFireDistance);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, rayFireDistance * gunPowerController)) {		

						if (hit.collider.gameObject.tag == "EnemyTroop" || hit.collider.gameObject.tag == "EnemyCar") {
				
								GameObject child = hit.collider.transform.GetChild (0).gameObject;
								Debug.Log (hit.collider.gameObject.name + "    Distance :   " + Vector3.Distance (hit.point, child.transform.position));
								enemyManager.updateEnemyHealth (hitPower, hit);
								if (enemyManager.checkIfLevelComplete ()) {
										Debug.Log ("Level Complete");
										levelCompleted ();
								}
						}
				}
				
		}

		void tankRayCast ()
		{
				
				float rayFireDistance = 200f;

				Debug.DrawRay (transform.position, transform.TransformDirection (Vector3.forward) * gunPowerController * rayFireDistance);
				GameObject bullet;
				// The prefab is parented to its crosshair only to take that position with a 90
				// degree tilt about x. It is then detached so it moves in world space on its own.
				if (isTank) {
						
						bullet = (GameObject)Instantiate (gunManager.playerMissile);
						bullet.transform.parent = crossHair2.transform;
						Debug.Log ("***********Missile fired***********");
				} else {
						bullet = (GameObject)Instantiate (gunManager.playerBullet);
						bullet.transform.parent = crossHair.transform;
						Debug.Log ("***********Bullet fired***********");
				}				
				bullet.transform.localPosition = Vector3.zero;
				bullet.transform.localRotation = Quaternion.Euler (new Vector3 (90, 0, 0));
				bullet.transform.parent = null;
						
				// Every shot also asks EnemyManager whether the level is complete.
				if (enemyManager.checkIfLevelComplete ()) {
						Debug.Log ("Level Complete");
						levelCompleted ();
				}
		}

		public void rayCastDetection ()
		{
				tankRayCast ();
		}

		private void firePlayerBullet ()
		{
				Debug.Log ("Enemy: Fire bullet Called");
				GameObject bullet = (GameObject)Instantiate (gunManager.playerBullet);
				bullet.transform.localPosition = Vector3.zero;
				bullet.transform.localRotation = Quaternion.Euler (new Vector3 (90, 0, 0));
				bullet.transform.parent = null;

				
		}

		public void startFire ()
		{
				Debug.Log ("start fire bool values ************" + isFireShooted);
				gunManager.startFire ();
		}


		IEnumerator fire ()
		{
				yield return new WaitForSeconds (0.5f);
				isFireShooted = false;
		}

		public void stopFire ()
		{		
				gunManager.stopFire ();	
		
				// Needs a parent that has an Animation component.
				this.transform.parent.animation.Stop ();
		}

		public void shoot ()
		{
				gunManager.shoot ();
				rayCastDetection ();
		}

		public void enableScope ()
		{ 
				gunManager.enableScope ();
		}

		public void levelCompleted ()
		{			
				PlayerPrefs.SetString ("GameOver", "LevelComplete");
				PlayerPrefs.SetInt (GameSetting.KEY_LEVEL_ID, Application.loadedLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("GameOver");
		}
		

		public void gameOver ()
		{
				PlayerPrefs.SetString ("GameOver", "Crash");
				PlayerPrefs.SetInt (GameSetting.KEY_LEVEL_ID, Application.loadedLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("GameOver");
		}

		public void timesUp ()
		{
				// GameOverListener treats TimeUp like any other result that is not a win.
				PlayerPrefs.SetString ("GameOver", "TimeUp");
				Application.LoadLevel ("GameOver");
		}

		public void toggleTrainStart ()
		{
		}

		
}

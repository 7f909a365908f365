/*
 * Drives one enemy, troop, vehicle, jet or static obstacle, which is parented under an
 * EnemyManager that supplies prefabs, counters and player damage. Non-obstacles turn toward the
 * object tagged "Car" every frame and run a delayed shot while it stays in range. Each shot
 * damages the player through the manager and spawns a bullet. Damage from UpdateLife destroys the
 * enemy outright. Bullet or rocket collisions instead run startAnimation, which disables its
 * scripts, plays a death animation, counts the kill and may end the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour {

	public bool isActive;
	public bool isShootingActive;
	public float shootingRange;
	public int hitPower;
	public float delayBetweenShoot;
	public int life=100;
	public bool continuousShoot;
	public bool isMoveable;
	private bool isDead;
	public bool isObstacles;
	public bool isTank;
	public GameObject externalGun;
	private GameObject player; 
	private GameObject bullet;
	public GameObject tankbulletPosition;
	private EnemyManager enemyManager;
	public bool isJet;
	// Use this for initialization
	void Start () 
	{
		// The parent must carry an EnemyManager, even for obstacles, since collisions and
		// explosions read its prefabs.
		enemyManager = transform.parent.GetComponent<EnemyManager>();
		if (!isObstacles) {
			isDead = false;
			// Child index 1 serves as the muzzle marker: sniper bullets copy its local position,
			// and startAnimation parents the explosion under it.
			bullet = transform.GetChild (1).gameObject;
			Debug.Log (bullet.name + " bullets name*******");
			player = enemyManager.player;
			player = GameObject.FindGameObjectWithTag ("Car");
			Debug.Log (player.name + "object **************************");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Obstacles never aim or shoot, and a dead enemy stops all per-frame work.
		if (isDead || isObstacles) {
			return;
		}

		if (externalGun) {
			externalGun.transform.LookAt (player.transform);
		} else {
			transform.LookAt (player.transform);
		}
			
		// Each shot clears isShootingActive, so while in range a new shot starts on the next
		// frame. With delayBetweenShoot of 2 this gives roughly one shot every 2 seconds.
		if (!isShootingActive && Vector3.Distance (player.transform.position, this.transform.position) < shootingRange) {
			fire();
		}

		if (isShootingActive && Vector3.Distance (player.transform.position, this.transform.position) >=shootingRange) {
			stopShooting ();
		}
	}
	
	
	public void stopShooting()
	{
		isShootingActive = false;
		// Stops the running shoot() as well, so a pending shot does not land after its delay.
		StopAllCoroutines ();
	}
	
	public void fire(){
		isShootingActive = true;
		StartCoroutine(shoot());
	}
	
	private IEnumerator shoot()
	{
		// This wait is cancelled if stopShooting runs first, so no shot is fired after the player
		// leaves range.
		yield return new WaitForSeconds (delayBetweenShoot);
		fireBullet ();
		isShootingActive = false; 
	}
	
	public void fireBullet()
	{
		Debug.Log ("Enemy: Fire bullet Called");
        // The player loses hitPower here whether or not the spawned bullet reaches them; the
        // bullet only shows the shot.
        enemyManager.updatePlayerHealth(hitPower);
        GameObject userBullet;

        if (isTank) {
            // Tank shells spawn in world space at the tankbulletPosition marker. Sniper bullets
            // become children of this enemy at the muzzle child's local position.
            userBullet = (GameObject) Instantiate(enemyManager.bullet, tankbulletPosition.transform.position, tankbulletPosition.transform.rotation);
        } else {
            userBullet = (GameObject) Instantiate(enemyManager.sniperBullet);
            userBullet.transform.parent = transform;
            Vector3 pos = bullet.transform.localPosition;
            userBullet.transform.localPosition = pos;
        }
		
		userBullet.transform.LookAt (player.transform.position);
	}
	
	public void UpdateLife(int lifeVar)
	{
		// Damage accumulates until life reaches zero or below. For example, 100 life and hits of
		// 40 leave 60, then 20, then -20, which is the killing hit.
		life -= lifeVar;
		if (life<=0) {
            stopShooting();
			// Destroy takes effect only at the end of the frame, so this flag keeps repeated hits
			// in that frame from counting the kill again.
			if (!isDead){
				isDead = true;
				// Any tag other than "EnemyTroop" is counted as a car here.
				if(this.gameObject.tag=="EnemyTroop"){
					enemyManager.updateEnemyKillCount();
				}else{
					enemyManager.updateCarShotCount();
				}

                GameObject explosion = Instantiate(enemyManager.explosionParticles,transform.position, transform.rotation) as GameObject;
                Destroy(this.gameObject,0.0f);
                Destroy(explosion,1.5f);
            }
            

		}
	}

	
	void OnCollisionEnter(Collision collision)
	{

		if (this.transform.GetComponent<Enemy>().isActiveAndEnabled)
		{
            if (collision.gameObject.tag == "bullet")
            {
                // Each bullet removes one point and the threshold is below zero, so 100 life takes
                // 101 bullet hits. A rocket, by contrast, ends the enemy on its first hit.
                life--;
                if (life < 0)
                {
                    if (!isObstacles)
                    {
                        startAnimation();
                    }
                    else
                    {
                        Instantiate(enemyManager.bigExplosionParticles, transform.position, transform.rotation);
                        this.gameObject.SetActive(false);
                    }
                }
            }
            else if (collision.gameObject.tag == "Car")
            {
                enemyManager.updatePlayerHealth(hitPower);
            }
            else if (collision.gameObject.tag == "rocket")
            {
                if (!isObstacles)
                {
                    startAnimation();
                }
                else
                {
                    Instantiate(enemyManager.bigExplosionParticles, transform.position, transform.rotation);
                    this.gameObject.SetActive(false);
                }
            }
        }
    }

    private void startAnimation()
    {
        Instantiate(enemyManager.bigExplosionParticles, transform.position, transform.rotation);
        GameObject part = Instantiate(enemyManager.explosionParticles, transform.position, transform.rotation) as GameObject;
        // Only the four aicar tags keep the first script on the spawned explosion enabled; every
        // other enemy gets it disabled.
        if (this.gameObject.tag == "aicar" || this.gameObject.tag == "aicar2" || this.gameObject.tag == "aicar3" || this.gameObject.tag == "aicar4")
        {
            part.GetComponent<MonoBehaviour>().enabled = true;
        }
        else
        {
            part.GetComponent<MonoBehaviour>().enabled = false;
        }
        // Disabling scripts does not stop coroutines, so the pending shot is stopped first. Then
        // every script on this enemy is disabled, this one included, so Update stops and later
        // collisions are ignored through isActiveAndEnabled.
        stopShooting();
        MonoBehaviour[] scripts = this.gameObject.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            script.enabled = false;
        }
        part.transform.parent = transform.GetChild(1);
        if (!isJet)
        {
            // Child 0 is expected to hold the Animation with the "Daying_lying" clip. Jets skip it
            // and are deactivated instead.
            Animation animat = transform.GetChild(0).animation;
            animat.clip = animat.GetClip("Daying_lying");
            animat.Play();
        }
        if (this.isJet)
        {
            this.gameObject.SetActive(false);
        }
        updateEnemyCount();
        // The kill is counted before the check, so the killing hit can complete the level.
        // Completion stores the result and the level id, then loads the GameOver scene.
        if (enemyManager.checkIfLevelComplete())
        {
            PlayerPrefs.SetString("GameOver", "LevelComplete");
            PlayerPrefs.SetInt(GameSetting.KEY_LEVEL_ID, Application.loadedLevel);
            PlayerPrefs.Save();
            Application.LoadLevel("GameOver");
        }
    }
    private void updateEnemyCount() {
        // Tags other than "EnemyTroop" and "EnemyCar" add to neither count.
        if (this.gameObject.tag == "EnemyTroop"){
            enemyManager.updateEnemyKillCount();
        } else if(this.gameObject.tag == "EnemyCar"){
            enemyManager.updateCarShotCount();
        }
    }
}

/*
 * Represents the equipped gun under a GunsManager parent. A fire request runs one shot: muzzle
 * particles are spawned unless the player drives a tank, then the manager is asked to raycast for
 * a hit. The particles are destroyed 0.05 seconds later. stopFire halts the gun animation only
 * when a shot was started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour {
	public float power;
	public float accuracy;
	public float fireRate;
	public AudioClip aClip;
	public AudioClip reloadClip;

	public float scopePower;
	private int bulletShots;
	public int magazineCapacity=10;
	public Transform muzzlePosition;
	private GunsManager gManager;
	public bool isScoped;
	private bool isShooting;
	public GameObject catridge;
	public GameObject cartridgePosition;
	private Animation gunAnimation;
	public bool isBulletShot ;

	GameObject fireParticles ;

	void Awake () {
		bulletShots = 0;
	}

	void Start () {
		isBulletShot = false;
		// The parent must hold the GunsManager that supplies the particle prefab, the controller
		// and the raycast.
		gManager = transform.parent.gameObject.GetComponent<GunsManager>();

	}

	public void fire () {
		isShooting = true;
        shoot();
    }

	public void stopFire(){
		if (isShooting) {
			isShooting = false;

			transform.animation.Stop();
		}
	
	}



	public void shoot(){
		Debug.Log ("Shoot Called");

        
		// In tank mode no particles are spawned, so fireParticles keeps whatever it held from an
		// earlier shot.
		if((!gManager.joyStickFpsController.isTank)){
			fireParticles = (GameObject) Instantiate (gManager.gunParticles);
			fireParticles.transform.parent = transform;
			fireParticles.transform.position = muzzlePosition.position;
			fireParticles.transform.rotation = muzzlePosition.rotation;
		}
		
		// The hit test itself is done by the joystick controller through the manager, not by this
		// gun.
		gManager.shootRayCastToEnemy ();
		
		StartCoroutine (removeParticle (fireParticles));
	}
	
	IEnumerator gunCoolDown(float time){
		yield return new WaitForSeconds(time);
		isBulletShot = false;

	}

    public void enableShoot(bool isShoot){

	}

	IEnumerator removeParticle(GameObject obj){
		yield return new WaitForSeconds(0.05f);
		Destroy (obj);
	}
	
	public AudioClip getAudioClip()
	{
		return aClip;
	}
}

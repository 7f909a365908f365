/*
 * Links the player's input to the gun held as its first child. startFire goes to Gun.fire, which
 * calls back into shootRayCastToEnemy, and that in turn hands the hit test to the joystick
 * controller. enableScope toggles between crosshair and scope view, swapping which overlays and
 * gun child are shown.
 */
using UnityEngine;

public class GunsManager : MonoBehaviour {
	
	private GameObject[] guns;	
	private Gun gun;
	
	public GameObject scopeButton;
	public GameObject gunParticles;
	public GameObject crossHair;
	public GameObject scope;
	public Camera crossHairCamera;
	public GameObject bulletShots;
	public GameObject zoomLever;
	public JoyStickFPSController joyStickFpsController;
	private bool isScopeEnable;	
	public GameObject playerBullet;
	public GameObject playerMissile;
	void Awake () {
		
		// The gun must be child 0 of this object; every other method reads it.
		gun = transform.GetChild(0).gameObject.GetComponent<Gun>();
		isScopeEnable = false;
	}
	
	public void enableScope () {

		if (!isScopeEnable) {
			// Turning the scope on does nothing for guns without isScoped, so the crosshair stays
			// on.
			if (gun.isScoped) {
				isScopeEnable = true;
				crossHair.SetActive(false);
				scope.SetActive(true);

				gun.transform.GetChild (0).gameObject.SetActive (false);
			}
		}  else {
			// Leaving the scope resets zoom to a 60-degree field of view and the zoom lever to
			// height 0, so the next scope use starts unzoomed.
			crossHairCamera.fieldOfView = 60;
			Vector3 v1 = zoomLever.transform.localPosition;
			v1.y = 0;
			zoomLever.transform.localPosition = v1;
			isScopeEnable = false;
			crossHair.SetActive(true);
			scope.SetActive(false);
			gun.transform.GetChild (0).gameObject.SetActive (true);
		}
	}

	public bool getScopeStatus() {
		return isScopeEnable;
	}

	public float getCrossHairValue(){
		return crossHairCamera.fieldOfView;
	}
	
	public float getScopePower(){
		return gun.scopePower;
	}

	public void shoot(){


	}

    public bool isInShoot()
    {
        return gun.isBulletShot;
    }

    public void startFire()
    {
        gun.fire();
    }

    public void stopFire() {
        gun.stopFire();
    }
	
	public void shootRayCastToEnemy()
	{
		joyStickFpsController.rayCastDetection ();
	}

}

/*
 * Holds the prefabs and sound settings that every child Enemy uses, and keeps the level's troop
 * and car kill counts. Enemy calls in to damage the player, which plays a clip and forwards the
 * damage to the joystick controller. Enemy also reports each kill here and asks whether the kill
 * targets for the current level are met. Awake finds the player before any Enemy Start reads it.
 */
using UnityEngine;


public class EnemyManager : MonoBehaviour {


	public GameObject bullet;
	public GameObject sniperBullet;
	public GameObject explosionParticles;
	public GameObject bigExplosionParticles;
	public GameObject player;

	/// <summary>
	/// Rows are levels 1 to 12. Column 0 is troops and column 1 is cars; only levelEnemyKillCount
	/// is read when judging completion.
	/// </summary>
	private int[,] levelEnemyCount;	
	private int[,] levelEnemyKillCount;
	private GameObject[] enemyTroops;
	private GameObject[] enemyCars;
	/// <summary>
	/// These counts only increase within this instance, so they accumulate for the life of the
	/// scene.
	/// </summary>
	private int enemyCarKillCount;
	private int enemyTroopsKillCount;

	public SoundManager soundManager;
	public AudioClip enemyShootingClip;
	public AudioClip enemyMissileClip;
	public JoyStickFPSController joyStickFpsController;


	private void Awake(){
		player = GameObject.FindGameObjectWithTag ("Car");
	}

	void Start () {
		enableEnemyGroup ();

	}

	public void playEnemyShootingClip(bool isHelicopter){

	}

	public void updatePlayerHealth(int damage){
		// The shooting clip plays even when no controller is assigned to receive the damage.
		soundManager.playSoundEffect (enemyShootingClip,0.0f);

		if (joyStickFpsController) {
			joyStickFpsController.updatePlayerHealth(damage);
			Debug.Log ("update player heatyh ****************");
		}


	}

	public void updateEnemyHealth(int damage, RaycastHit hit)
	{
		hit.transform.gameObject.GetComponent<Enemy>().UpdateLife (damage);
	}



	void enableEnemyGroup(){

		levelEnemyCount = new int[,] {  	{2,0},				//level1
			{1,1},				//level2
			{2,1},				//level3
			{1,2},				//level4
			{2,0},				//level5
			{2,3},				//level6
			{5,0},				//level7
			{3,3},				//level8
			{0,6},				//level9
			{4,3},				//level10
			{2,3},				//level11
			{3,2},				//level12
		};

		levelEnemyKillCount = new int[,] { {2,0},				//level1
			{1,1},				//level2
			{2,1},				//level3
			{0,4},				//level4
			{2,0},				//level5
			{1,1},				//level6
			{2,3},				//level7
			{0,4},				//level8
			{2,1},				//level9
			{1,1},				//level10
			{1,3},				//level11
			{0,4},				//level12
		};
	}


	public void updateCarShotCount()
	{
		enemyCarKillCount++;
	}

	public void updateEnemyKillCount()
	{
		enemyTroopsKillCount++;
		Debug.Log ("****troopp count****"+enemyTroopsKillCount);
	}


	public bool checkIfLevelComplete()
	{
		// The row index is the loaded scene index minus the first level's scene index, so the
		// result must fall in 0 to 11. For example, an index of 3 selects {0,4}: no troops and
		// four cars.
		GameConstants.levelNo = Application.loadedLevel-GameSetting.LEVEL_START_ID;
		Debug.Log ("***** cureent level in level completed********"+GameConstants.levelNo);
		bool killedAllCars = false;
		bool killedAllTroops = false;

		if (enemyCarKillCount >= levelEnemyKillCount[GameConstants.levelNo, 1]) {
			killedAllCars = true;

		}
		if (enemyTroopsKillCount >= levelEnemyKillCount[GameConstants.levelNo, 0]) {
			killedAllTroops = true;
		}
		
		// Both thresholds must be met. A zero threshold is already met at the start.
		if (killedAllCars && killedAllTroops) {
			return true;
		}
		return false;
	}

}

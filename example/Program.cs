// The example. The game's code is Unity scripts, and the engine that starts them can't be had here,
// so this program plays the engine's part for one level and no more: it builds the scenes as a
// scene load would (objects created inactive, given their components and inspector values, then
// activated), runs the frames, holds the stick, presses the buttons through SendMessage, and
// reports the bullets that reach an enemy as collisions, which is the physics engine's part.
// Every result it prints comes from the game's classes. The tests build their levels here too.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level
{
	public GameObject car;
	public JoyStickFPSController controller;
	public GunsManager guns;
	public Gun gun;
	public JoyStick stick;
	public ShootListener fire;
	public ShootListenerMissile missile;
	public UISlider life;
	public UILabel missiles;
	public EnemyManager manager;
	public SoundManager sounds;
	public Enemy[] enemies;

	/// <summary>
	/// A finger held on the stick's texture, at x and y (each within -1..1) from its centre.
	/// </summary>
	public Touch StickTouch (float x, float y)
	{
		Rect area = stick.guiTexture.pixelInset;
		Touch touch = new Touch ();
		touch.position = new Vector2 (area.x + (x + 1) * area.width / 2, area.y + (y + 1) * area.height / 2);
		touch.phase = TouchPhase.Stationary;
		return touch;
	}
}

public static class Example
{
	const float FrameTime = 0.05f;
	static readonly HashSet<GameObject> reported = new HashSet<GameObject> ();
	static readonly HashSet<Enemy> killed = new HashSet<Enemy> ();

	public static void Main ()
	{
		Level level = BuildLevel ();
		Console.WriteLine ("Scene " + Application.loadedLevel + " loaded: level 1");
		Console.WriteLine ("The stick held to the right");
		Play (level, 30, 0.9f, null);
		Console.WriteLine ("Turret angles: " + level.controller.transform.localEulerAngles);
		Console.WriteLine ("Fire held on " + level.enemies [1].name);
		Press (level.fire, true);
		Play (level, 4, 0, level.enemies [1]);
		Press (level.fire, false);
		Console.WriteLine ("Missile fired at " + level.enemies [0].name);
		Press (level.missile, true);
		Play (level, 1, 0, level.enemies [0]);
		Press (level.missile, false);
		Console.WriteLine ("Missiles left: " + level.missiles.text);
		Console.WriteLine ("Fire held on " + level.enemies [1].name);
		Press (level.fire, true);
		Play (level, 100, 0, level.enemies [1]);
		if (Application.loadedLevelName != "GameOver")
			throw new InvalidOperationException ("the level did not end");

		GameOverListener gameOver = BuildGameOver ();
		string typed;
		do {
			typed = gameOver.gameOverText.text;
			for (int i = 0; i < 5; i++)
				Host.Frame (FrameTime);
		} while (gameOver.gameOverText.text != typed);
		Console.WriteLine ("Game over text: " + typed);
		Console.WriteLine ("Game over sprite: " + gameOver.sprtMission.spriteName);
		Console.WriteLine ("Level 2 lock key: " + PlayerPrefs.GetString ("LEVEL2_LOCKED", "Locked"));
	}

	static void Press (Component button, bool down)
	{
		button.gameObject.SendMessage ("OnPress", down);
	}

	/// <summary>
	/// Runs frames, the stick held at stickX when it is not 0, until the count is reached or a
	/// scene is asked for; each new bullet or missile reaches the target.
	/// </summary>
	static void Play (Level level, int frames, float stickX, Enemy target)
	{
		for (int i = 0; i < frames; i++) {
			if (stickX != 0)
				Host.SetTouches (level.StickTouch (stickX, 0));
			int health = level.controller.playerHealth;
			Host.Frame (FrameTime);
			if (Application.loadedLevelName != null) {
				Console.WriteLine ("Scene asked for: " + Application.loadedLevelName);
				return;
			}
			if (level.controller.playerHealth != health)
				Console.WriteLine ("Player health: " + level.controller.playerHealth + ", life slider " + level.life.sliderValue.ToString ("0.00"));
			List<GameObject> shots = new List<GameObject> (GameObject.FindGameObjectsWithTag ("bullet"));
			shots.AddRange (GameObject.FindGameObjectsWithTag ("rocket"));
			foreach (GameObject shot in shots)
				if (reported.Add (shot) && target != null)
					target.gameObject.SendMessage ("OnCollisionEnter", new Collision (shot));
			foreach (Enemy enemy in level.enemies)
				if (!enemy.enabled && killed.Add (enemy))
					Console.WriteLine ("Enemy killed: " + enemy.name + " (" + enemy.transform.GetChild (0).animation.clip.name + ")");
		}
	}

	/// <summary>
	/// An object of a scene being loaded: a root is made inactive, to be activated once it is
	/// filled in; a child is active under it.
	/// </summary>
	public static GameObject Create (string name, string tag, GameObject parent)
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent == null)
			go.SetActive (false);
		else
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A blank prefab placeholder (art is not written), registered under Prefabs/.
	/// </summary>
	public static GameObject Placeholder (string name, string tag)
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		return Host.SetResource ("Prefabs/" + name, go);
	}

	static T Asset<T> (string name) where T : UnityEngine.Object, new()
	{
		T asset = new T ();
		asset.name = name;
		return asset;
	}

	static T Widget<T> (string name, string tag) where T : Component
	{
		T widget = Create (name, tag, null).AddComponent<T> ();
		widget.gameObject.SetActive (true);
		return widget;
	}

	/// <summary>
	/// A level's scene (the first is build index LEVEL_START_ID): the player's car with its turret
	/// and guns, the controls, and two troops in range under the enemy manager.
	/// </summary>
	public static Level BuildLevel (int scene = GameSetting.LEVEL_START_ID)
	{
		Application.LoadLevel (scene);
		Host.Frame (0);
		Level level = new Level ();
		GameObject explosion = Placeholder ("explosion", "Untagged");
		// The explosion's own script is the art's: a plain MonoBehaviour stands for it.
		explosion.AddComponent<MonoBehaviour> ();

		level.car = Create ("car", "Car", null);
		level.car.AddComponent<AudioSource> ();
		GameObject turret = Create ("turret", "Untagged", level.car);
		GameObject guns = Create ("guns", "Untagged", turret);
		GameObject gun = Create ("machineGun", "Untagged", guns);
		Create ("model", "Untagged", gun);
		GameObject muzzle = Create ("muzzle", "Untagged", gun);
		muzzle.transform.localPosition = new Vector3 (0, 0, 2);
		GameObject scope = Create ("scope", "Untagged", turret);
		scope.SetActive (false);

		level.controller = turret.AddComponent<JoyStickFPSController> ();
		level.controller.crossHair = Create ("crossHair", "Untagged", turret);
		level.controller.crossHair2 = Create ("crossHair2", "Untagged", turret);
		level.controller.gunSound = turret.AddComponent<AudioSource> ();
		level.controller.machineGun = Asset<AudioClip> ("machineGun");
		level.controller.missile = Asset<AudioClip> ("missile");

		level.guns = guns.AddComponent<GunsManager> ();
		level.guns.crossHair = level.controller.crossHair;
		level.guns.scope = scope;
		level.guns.zoomLever = Create ("zoomLever", "Untagged", turret);
		level.guns.crossHairCamera = Create ("crossHairCamera", "Untagged", turret).AddComponent<Camera> ();
		level.guns.joyStickFpsController = level.controller;
		level.guns.gunParticles = Placeholder ("muzzleFlash", "Untagged");
		level.guns.playerBullet = Placeholder ("bullet", "bullet");
		level.guns.playerMissile = Placeholder ("missile", "rocket");
		level.gun = gun.AddComponent<Gun> ();
		level.gun.muzzlePosition = muzzle.transform;
		level.gun.isScoped = true;

		level.stick = Create ("joystick", "joystick", null).AddComponent<JoyStick> ();
		level.stick.gameObject.AddComponent<GUITexture> ().pixelInset = new Rect (20, 20, 120, 120);
		level.fire = Widget<ShootListener> ("fireButton", "racepedal");
		level.missile = Widget<ShootListenerMissile> ("missileButton", "missileBtn");
		level.life = Widget<UISlider> ("lifeSlider", "playerLife");
		level.missiles = Widget<UILabel> ("missilesLabel", "lblMissiles");

		GameObject enemies = Create ("enemies", "AllCars", null);
		level.manager = enemies.AddComponent<EnemyManager> ();
		level.sounds = enemies.AddComponent<SoundManager> ();
		level.sounds.effectsSource = enemies.AddComponent<AudioSource> ();
		level.sounds.movementSource = enemies.AddComponent<AudioSource> ();
		level.sounds.trainSound = enemies.AddComponent<AudioSource> ();
		level.manager.soundManager = level.sounds;
		level.manager.enemyShootingClip = Asset<AudioClip> ("enemyShooting");
		level.manager.sniperBullet = level.manager.bullet = Placeholder ("sniperBullet", "Untagged");
		level.manager.explosionParticles = explosion;
		level.manager.bigExplosionParticles = Placeholder ("bigExplosion", "Untagged");
		level.enemies = new Enemy[2];
		for (int i = 0; i < level.enemies.Length; i++) {
			GameObject troop = Create ("troop" + (i + 1), "EnemyTroop", enemies);
			troop.transform.position = new Vector3 (i == 0 ? -8 : 8, 0, 30);
			Create ("model", "Untagged", troop).AddComponent<Animation> ().AddClip (Asset<AnimationClip> ("clip"), "Daying_lying");
			Create ("bulletPoint", "Untagged", troop).transform.localPosition = new Vector3 (0, 1.5f, 0.5f);
			Enemy enemy = level.enemies [i] = troop.AddComponent<Enemy> ();
			enemy.shootingRange = 60;
			enemy.hitPower = 10;
			enemy.delayBetweenShoot = 1;
			enemy.life = 5;
		}

		level.car.SetActive (true);
		level.stick.gameObject.SetActive (true);
		enemies.SetActive (true);
		return level;
	}

	/// <summary>
	/// The GameOver scene: its listener with the text label, mission sprite, audio source and
	/// typing clip, the rate-us dialog (hidden) and the next button.
	/// </summary>
	public static GameOverListener BuildGameOver ()
	{
		GameObject screen = Create ("gameOver", "Untagged", null);
		GameOverListener listener = screen.AddComponent<GameOverListener> ();
		listener.gameOverText = Create ("text", "Untagged", screen).AddComponent<UILabel> ();
		listener.sprtMission = Create ("mission", "Untagged", screen).AddComponent<UISprite> ();
		listener.effectAudioSource = screen.AddComponent<AudioSource> ();
		listener.typing = Asset<AudioClip> ("typing");
		listener.rateUsDialogue = Create ("rateUs", "Untagged", screen);
		listener.rateUsDialogue.SetActive (false);
		listener.nextButton = Create ("next", "Untagged", screen);
		screen.SetActive (true);
		return listener;
	}
}

/*
 * Checks the gameplay level built by Example.BuildLevel: missile and machine-gun fire, enemy shots
 * draining health, stick steering, the scope, and hits on troops and obstacles. Each test starts a
 * level, runs frames through Host, sends input messages, and then reads the controller, guns,
 * labels, sounds and the scene loaded next.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// The scene defaults to the first level. One frame runs the objects' start before the test
	/// acts.
	/// </summary>
	static Level Start (int scene = GameSetting.LEVEL_START_ID)
	{
		Level level = Example.BuildLevel (scene);
		Host.Frame (0.05f);
		return level;
	}

	[Fact]
	public void Each_press_launches_one_missile_until_all_six_are_gone ()
	{
		Level level = Start ();
		level.controller.crossHair2.transform.localPosition = new Vector3 (2, 1, 0);
		// Seven presses against six missiles: the rocket count climbs to 6 and the label counts
		// down to 0, and both stay there on the seventh press.
		for (int i = 1; i <= 7; i++) {
			Send (level.missile, "OnPress", true);
			Host.Frame (0.05f);
			Assert.Equal (i < 6 ? i : 6, GameObject.FindGameObjectsWithTag ("rocket").Length);
			Assert.Equal ((i < 6 ? 6 - i : 0).ToString (), level.missiles.text);
		}
		// The rocket appears at the second crosshair, which was moved to (2, 1, 0) beforehand.
		Assert.Equal (0f, Vector3.Distance (level.controller.crossHair2.transform.position, GameObject.FindWithTag ("rocket").transform.position), 3);
		Assert.Equal (level.controller.missile, level.controller.gunSound.clip);
	}

	[Fact]
	public void Enemy_fire_lowers_health_and_life_bar_then_crashes_the_level ()
	{
		Level level = Start (15);
		Assert.Equal (130, level.controller.playerHealth);
		// With the second enemy off, only the first fires. Its first shot lands between 0.9 s and
		// 1.1 s and takes 13 of the 130 health, leaving 117, so the bar shows 117 / 130 = 0.9.
		level.enemies [1].gameObject.SetActive (false);
		level.enemies [0].hitPower = 13;
		Run (0.9f);
		Assert.Equal (130, level.controller.playerHealth);
		Run (0.2f);
		Assert.Equal (117, level.controller.playerHealth);
		Assert.Equal (0.9f, level.life.sliderValue, 3);
		Assert.Equal (level.manager.enemyShootingClip, level.sounds.effectsSource.lastOneShot);

		// A hit of 200 on the next shot takes health past zero. That loads GameOver, saves Crash,
		// and keeps 15 as the saved level id.
		level.enemies [0].hitPower = 200;
		Run (1.1f);
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal (15, PlayerPrefs.GetInt (GameSetting.KEY_LEVEL_ID));
	}

	/// <summary>
	/// Holds the stick at x for the given frames from a straight turret, then lets go.
	/// </summary>
	static float Turn (Level level, float x, int frames)
	{
		// Rotation is reset so that each call measures yaw from straight ahead. One more frame
		// runs after the last touch.
		level.controller.transform.localRotation = Quaternion.identity;
		for (int i = 0; i < frames; i++) {
			Host.SetTouches (level.StickTouch (x, 0));
			Host.Frame (0.05f);
		}
		Host.Frame (0.05f);
		return level.controller.transform.localEulerAngles.y;
	}

	static Collision Hit (string tag)
	{
		// The tag on this object is what OnCollisionEnter reads as the kind of shot.
		GameObject shot = new GameObject (tag);
		shot.tag = tag;
		return new Collision (shot);
	}

	[Fact]
	public void The_stick_turns_the_turret_up_to_its_edge_and_slower_when_zoomed ()
	{
		Level level = Start ();
		// Half stick for four frames turns 2 degrees, but only 0.4 degrees with a field of view of
		// 10. With the longer holds the yaw stops at 14.9 to the right and at 320.1, which is 39.9
		// to the left.
		Assert.Equal (2f, Turn (level, 0.5f, 4), 3);
		level.guns.crossHairCamera.fieldOfView = 10;
		Assert.Equal (0.4f, Turn (level, 0.5f, 4), 3);
		level.guns.crossHairCamera.fieldOfView = 60;
		Assert.Equal (14.9f, Turn (level, 0.9f, 40), 3);
		Assert.Equal (320.1f, Turn (level, -0.9f, 60), 3);
	}

	[Fact]
	public void Fire_held_shoots_from_the_crosshair_with_a_muzzle_flash_gone_after_5_hundredths ()
	{
		Level level = Start ();
		Send (level.fire, "OnPress", true);
		Host.Frame (0.05f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("bullet"));
		Assert.Equal (0f, Vector3.Distance (level.controller.crossHair.transform.position, GameObject.FindWithTag ("bullet").transform.position), 3);
		// The flash is the gun's third child, spawned at the muzzle. Releasing fire destroys it
		// within a frame, which the destroyed-object check shows, and no second bullet appears.
		Transform flash = level.gun.transform.GetChild (2);
		Assert.Equal ("muzzleFlash(Clone)", flash.name);
		Assert.Equal (0f, Vector3.Distance (level.gun.muzzlePosition.position, flash.position), 3);
		Assert.Equal (level.controller.machineGun, level.controller.gunSound.clip);
		Assert.True (level.controller.gunSound.isPlaying);

		Send (level.fire, "OnPress", false);
		Host.Frame (0.05f);
		Assert.False (flash);
		Assert.Single (GameObject.FindGameObjectsWithTag ("bullet"));
	}

	[Fact]
	public void The_scope_hides_crosshair_and_gun_for_a_scoped_gun_and_off_resets_the_zoom ()
	{
		Level level = Start ();
		GameObject model = level.gun.transform.GetChild (0).gameObject;
		// enableScope toggles. On a scoped gun the first call opens the scope and hides the
		// crosshair and gun model. The second call closes it and resets the field of view to 60
		// and the zoom lever's y to 0. A gun that is not scoped keeps its crosshair.
		level.controller.enableScope ();
		Assert.True (level.guns.getScopeStatus ());
		Assert.False (level.guns.crossHair.activeSelf || model.activeSelf);
		Assert.True (level.guns.scope.activeSelf);

		level.guns.crossHairCamera.fieldOfView = 20;
		level.guns.zoomLever.transform.localPosition = new Vector3 (1, 5, 0);
		level.controller.enableScope ();
		Assert.Equal (60f, level.guns.getCrossHairValue ());
		Assert.Equal (0f, level.guns.zoomLever.transform.localPosition.y);
		Assert.True (level.guns.crossHair.activeSelf && model.activeSelf);
		Assert.False (level.guns.scope.activeSelf);

		level.gun.isScoped = false;
		level.controller.enableScope ();
		Assert.False (level.guns.getScopeStatus ());
		Assert.True (level.guns.crossHair.activeSelf);
	}

	[Fact]
	public void A_bullet_takes_a_life_a_rocket_kills_an_obstacle_is_disabled_and_the_row_ends_the_level ()
	{
		Level level = Start ();
		Enemy troop = level.enemies [0];
		// One bullet leaves the troop with 4 lives. A rocket then disables it and plays
		// Daying_lying on its first child.
		Send (troop, "OnCollisionEnter", Hit ("bullet"));
		Assert.Equal (4, troop.life);
		Send (troop, "OnCollisionEnter", Hit ("rocket"));
		Assert.False (troop.enabled);
		Animation dying = troop.transform.GetChild (0).animation;
		Assert.True (dying.isPlaying);
		Assert.Equal ("Daying_lying", dying.clip.name);

		// An obstacle hit by a rocket is only deactivated, and the level goes on. A rocket on
		// enemies[1] as well ends the level with LevelComplete.
		Enemy rock = Example.Create ("rock", "Untagged", level.manager.gameObject).AddComponent<Enemy> ();
		rock.isObstacles = true;
		Host.Frame (0.05f);
		Send (rock, "OnCollisionEnter", Hit ("rocket"));
		Assert.False (rock.gameObject.activeSelf);
		Host.Frame (0.05f);
		Assert.Null (Application.loadedLevelName);

		Send (level.enemies [1], "OnCollisionEnter", Hit ("rocket"));
		Host.Frame (0.05f);
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal (GameSetting.LEVEL_START_ID, PlayerPrefs.GetInt (GameSetting.KEY_LEVEL_ID));
	}
}

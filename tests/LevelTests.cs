using UnityEngine;
using Xunit;

public class LevelTests : Play
{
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
		for (int i = 1; i <= 7; i++) {
			Send (level.missile, "OnPress", true);
			Host.Frame (0.05f);
			Assert.Equal (i < 6 ? i : 6, GameObject.FindGameObjectsWithTag ("rocket").Length);
		}
		Assert.Equal ("0", level.missiles.text);
		Assert.Equal (level.controller.crossHair2.transform.position.z, GameObject.FindWithTag ("rocket").transform.position.z, 3);
		Assert.Equal (level.controller.missile, level.controller.gunSound.clip);
	}

	[Fact]
	public void Enemy_fire_lowers_health_and_life_bar_then_crashes_the_level ()
	{
		Level level = Start (15);
		Assert.Equal (130, level.controller.playerHealth);
		level.enemies [1].gameObject.SetActive (false);
		level.enemies [0].hitPower = 13;
		Run (0.9f);
		Assert.Equal (130, level.controller.playerHealth);
		Run (0.2f);
		Assert.Equal (117, level.controller.playerHealth);
		Assert.Equal (0.9f, level.life.sliderValue, 3);
		Assert.Equal (level.manager.enemyShootingClip, level.sounds.effectsSource.lastOneShot);

		level.enemies [0].hitPower = 200;
		Run (1.1f);
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal (15, PlayerPrefs.GetInt (GameSetting.KEY_LEVEL_ID));
	}
}

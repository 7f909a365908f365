using UnityEngine;
using Xunit;

public class GameOverTests : Play
{
	/// <summary>
	/// Saves the result and level id, loads the GameOver scene, then builds the listener and runs
	/// one short frame so its start-up code has run.
	/// </summary>
	static GameOverListener Over (string result, int level)
	{
		PlayerPrefs.SetString ("GameOver", result);
		PlayerPrefs.SetInt (GameSetting.KEY_LEVEL_ID, level);
		Application.LoadLevel ("GameOver");
		Host.Frame (0);
		GameOverListener over = Example.BuildGameOver ();
		Host.Frame (0.05f);
		return over;
	}

	[Fact]
	public void A_win_types_its_text_a_letter_a_tenth_and_unlocks_the_next_level ()
	{
		GameOverListener over = Over ("LevelComplete", GameSetting.LEVEL_START_ID);
		Assert.Equal (MoPubAds._interstitialOnGpEndId, MoPubAds.lastInterstitial);
		Run (0.55f);
		Assert.Equal ("You a", over.gameOverText.text);
		Assert.Equal (over.typing, over.effectAudioSource.lastOneShot);
		Run (2f);
		Assert.Equal ("You are victorious.", over.gameOverText.text);
		Assert.Equal ("misson-complete", over.sprtMission.spriteName);
		// Winning the first level id unlocks level 2; level numbers count from 1 at
		// LEVEL_START_ID.
		Assert.Equal (GameSetting.UNLOCKED_KEY, PlayerPrefs.GetString ("LEVEL2_LOCKED"));
		Assert.True (over.nextButton.activeSelf);
		Assert.False (over.rateUsDialogue.activeSelf);
	}

	[Fact]
	public void A_loss_hides_next_unlocks_nothing_and_replay_loads_the_saved_level ()
	{
		// Replay loads the saved level id, here 9.
		GameOverListener over = Over ("Crash", 9);
		Assert.False (over.nextButton.activeSelf);
		Assert.Equal ("MISSION-FAILED", over.sprtMission.spriteName);
		Assert.Equal ("", PlayerPrefs.GetString ("LEVEL4_LOCKED"));
		Send (over, "OnClickReplay");
		Assert.Equal (9, Loaded ());
	}

	[Fact]
	public void Rate_us_shows_after_levels_3_6_and_9_until_the_player_rates ()
	{
		// Levels 3, 6 and 9 are ids LEVEL_START_ID + 2, + 5 and + 8. Level 4 does not show the
		// dialogue, and once rated, level 6 no longer does.
		foreach (int level in new[] { 3, 6, 9 })
			Assert.True (Over ("LevelComplete", GameSetting.LEVEL_START_ID + level - 1).rateUsDialogue.activeSelf);
		Assert.False (Over ("LevelComplete", GameSetting.LEVEL_START_ID + 3).rateUsDialogue.activeSelf);
		GameOverListener over = Over ("LevelComplete", GameSetting.LEVEL_START_ID + 2);
		Send (over, "clickRate");
		Assert.False (over.rateUsDialogue.activeSelf);
		Assert.Equal (AGameUtils.STORE_PAGE, Application.openedURL);
		Assert.False (Over ("LevelComplete", GameSetting.LEVEL_START_ID + 5).rateUsDialogue.activeSelf);
	}
}

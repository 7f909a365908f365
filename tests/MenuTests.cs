/*
 * Checks the menu screens: level select, mission select, profile and leader board, popups and
 * button sound. Each listener is made after its preferences are saved and runs for a frame before
 * it is clicked. The result is read from its fields, saved preferences, the ad record or the scene
 * loaded next.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Level_select_clears_the_unlocked_locks_of_its_environment_and_plays_the_pick ()
	{
		// With LEVEL2, LEVEL6 and LEVEL9 unlocked, the city set shows its first lock cleared and
		// its second and fourth still shut. Picking clickLevel3 and then play loads LEVEL_START_ID
		// + 2, the third level counting from the start id.
		PlayerPrefs.SetString ("enivirement", "city");
		PlayerPrefs.SetString ("LEVEL2_LOCKED", GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString ("LEVEL6_LOCKED", GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString ("LEVEL9_LOCKED", GameSetting.UNLOCKED_KEY);
		LevelSceneListener levels = Make<LevelSceneListener> (l => l.LockIcons = Many<GameObject> (4));
		Host.Frame (0.05f);
		Assert.False (levels.LockIcons [0].activeSelf);
		Assert.True (levels.LockIcons [1].activeSelf && levels.LockIcons [3].activeSelf);
		Assert.Equal (MoPubAds._interstitialOnSelectionId, MoPubAds.lastInterstitial);
		Send (levels, "clickLevel3");
		Send (levels, "ClickGamePlay");
		Assert.Equal (GameSetting.LEVEL_START_ID + 2, Loaded ());

		// With the same keys, hill clears only its first lock.
		PlayerPrefs.SetString ("enivirement", "hill");
		levels = Make<LevelSceneListener> (l => l.LockIcons = Many<GameObject> (4));
		Host.Frame (0.05f);
		Assert.False (levels.LockIcons [0].activeSelf);
		Assert.True (levels.LockIcons [1].activeSelf);

		// hillcity uses five icons. With LEVEL12 also unlocked, its third lock clears and its
		// fourth stays.
		PlayerPrefs.SetString ("enivirement", "hillcity");
		PlayerPrefs.SetString ("LEVEL12_LOCKED", GameSetting.UNLOCKED_KEY);
		// Cleared so the assert below proves that this build requests the selection interstitial
		// again.
		MoPubAds.lastInterstitial = null;
		levels = Make<LevelSceneListener> (l => l.LockIcons = Many<GameObject> (5));
		Host.Frame (0.05f);
		Assert.False (levels.LockIcons [2].activeSelf);
		Assert.True (levels.LockIcons [3].activeSelf);
		Assert.Equal (MoPubAds._interstitialOnSelectionId, MoPubAds.lastInterstitial);
		// Back loads scene 2, and the inner garage button loads scene 6.
		Send (levels, "ClickBack");
		Assert.Equal (2, Loaded ());
		Assert.Equal (6, LoadedBy<LevelSceneListener> ("ClickInnerGarage", l => l.LockIcons = Many<GameObject> (4)));
	}

	[Fact]
	public void Each_mission_sets_its_environment_and_select_loads_its_scene ()
	{
		// Missions 1 to 3 save hill, city and hillcity and show the sprite missionNB. Select loads
		// scene 5 after a pick, while select on a freshly built listener loads scene 3.
		OuterLevelListener missions = Make<OuterLevelListener> ();
		Send (missions, "OnClickMission2");
		Assert.Equal ("city", PlayerPrefs.GetString ("enivirement"));
		Assert.Equal ("mission2B", missions.sprtMissionSelct.spriteName);
		Send (missions, "OnClickMission1");
		Assert.Equal ("hill", PlayerPrefs.GetString ("enivirement"));
		Assert.Equal ("mission1B", missions.sprtMissionSelct.spriteName);
		Send (missions, "OnClickMission3");
		Assert.Equal ("hillcity", PlayerPrefs.GetString ("enivirement"));
		Assert.Equal ("mission3B", missions.sprtMissionSelct.spriteName);
		Send (missions, "OnClickSelect");
		Assert.Equal (5, Loaded ());
		Assert.Equal (3, LoadedBy<OuterLevelListener> ("OnClickSelect"));
		Assert.Equal (1, LoadedBy<OuterLevelListener> ("OnClickGoBack"));
	}

	static string[] Texts (UILabel[] labels)
	{
		return System.Array.ConvertAll (labels, l => l.text);
	}

	[Fact]
	public void Profile_and_leader_board_show_the_saved_values_or_their_defaults ()
	{
		// With nothing saved, the profile shows 3000 coins, 0 tickets, zero time, 1 car and zero
		// best time, and the board shows nothing. Once values are saved, the fifth label and the
		// best time repeat the play time.
		ProfileSceneListener profile = Make<ProfileSceneListener> (p => p.profileLbls = Many<UILabel> (5));
		LeaderBoardListener board = Make<LeaderBoardListener> ();
		Host.Frame (0.05f);
		Assert.Equal (new[] { "3000", "0", "00:00:00", "1", "00:00:00" }, Texts (profile.profileLbls));
		Assert.Equal ("nothing", board.Level1Coins.text);
		Assert.Equal ("00:00:00", board.BestTime.text);

		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, "450");
		PlayerPrefs.SetString (GameSetting.PLAYER_TICKETS_KEY, "7");
		PlayerPrefs.SetString (GameSetting.KEY_PLAY_TIME, "00:12:30");
		PlayerPrefs.SetString (GameSetting.OWN_CARS_KEY, "3");
		profile = Make<ProfileSceneListener> (p => p.profileLbls = Many<UILabel> (5));
		board = Make<LeaderBoardListener> ();
		Host.Frame (0.05f);
		Assert.Equal (new[] { "450", "7", "00:12:30", "3", "00:12:30" }, Texts (profile.profileLbls));
		Assert.Equal ("450", board.Level1Coins.text);
		Assert.Equal ("00:12:30", board.BestTime.text);
		Send (profile, "BackToOuterGarage");
		Assert.Equal (4, Loaded ());
		Assert.Equal (0, LoadedBy<LeaderBoardListener> ("ClickBack"));
	}

	[Fact]
	public void A_popup_bounces_in_and_its_button_closes_it_and_drops_the_tween ()
	{
		GameObject box = new GameObject ("box");
		box.SetActive (false);
		MessageBoxButtonListener button = Make<MessageBoxButtonListener> ();
		button.transform.parent = box.transform;
		// popUpMessage activates the box and bounces it in, and after a second its x scale reads
		// 360. The button closes its parent box, and the tween is removed by the next frame.
		GameSetting.popUpMessage (box);
		Assert.True (box.activeSelf);
		Assert.Equal (UITweener.Method.BounceIn, box.GetComponent<TweenScale> ().method);
		Run (1f);
		Assert.Equal (360f, box.transform.localScale.x, 2);

		Send (button, "OnClick");
		Assert.False (box.activeSelf);
		Host.Frame (0.05f);
		Assert.Null (box.GetComponent<TweenScale> ());
	}

	[Fact]
	public void Button_sound_is_off_only_when_saved_as_off ()
	{
		// Only the saved value off disables UIButtonSound; on leaves it enabled.
		PlayerPrefs.SetString (GameSetting.GAME_BUTTON_SOUND_KEY, "off");
		UIButtonSound sound = Make<UIButtonSound> (s => s.gameObject.AddComponent<ButtonSoundSettings> ());
		Host.Frame (0.05f);
		Assert.False (sound.enabled);
		PlayerPrefs.SetString (GameSetting.GAME_BUTTON_SOUND_KEY, "on");
		sound = Make<UIButtonSound> (s => s.gameObject.AddComponent<ButtonSoundSettings> ());
		Host.Frame (0.05f);
		Assert.True (sound.enabled);
	}
}

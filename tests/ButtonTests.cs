using UnityEngine;
using Xunit;

public class ButtonTests : Play
{
	[Fact]
	public void Help_opens_paused_and_done_closes_it ()
	{
		// The tagged map camera exists before the listener is made, so ClickHelp can find it and
		// hide it.
		GameObject mapCamera = new GameObject ("mapCamera");
		mapCamera.tag = "mapcamera";
		ButtonClickListener buttons = Make<ButtonClickListener> (b => b.HelpMsgBox.SetActive (false));
		Send (buttons, "ClickHelp");
		Assert.True (buttons.HelpMsgBox.activeSelf);
		Assert.NotNull (buttons.HelpMsgBox.GetComponent<TweenScale> ());
		Assert.Equal (0f, Time.timeScale);
		Assert.False (mapCamera.activeSelf);

		Send (buttons, "ClickDone");
		Assert.False (buttons.HelpMsgBox.activeSelf);
		Assert.True (mapCamera.activeSelf);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Pause_mutes_the_car_hides_panels_and_map_and_stops_time_until_yes ()
	{
		GameObject car = new GameObject ("car");
		car.tag = "Car";
		AudioSource engine = car.AddComponent<AudioSource> ();
		GameObject map = new GameObject ("map");
		map.tag = "map";
		ButtonClickListener buttons = Make<ButtonClickListener> (b => {
			b.panels = Many<GameObject> (2);
			// carmap is null, so ClickPause must run without it.
			b.carmap = null;
			b.QuitMsgBox.SetActive (false);
		});
		Send (buttons, "ClickPause");
		Assert.False (engine.enabled || buttons.panels [1].activeSelf || map.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (buttons.QuitMsgBox.activeSelf);

		Send (buttons, "ClickYes");
		Assert.True (engine.enabled && buttons.panels [1].activeSelf && map.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (buttons.QuitMsgBox.activeSelf);
	}

	[Fact]
	public void Replay_main_menu_and_upgrade_load_their_scenes_with_time_running ()
	{
		// Scene 8 is loaded first so replay has a current scene to reload.
		Application.LoadLevel (8);
		Host.Frame (0);
		// Time is stopped before each click to prove that the click restarts it.
		Time.timeScale = 0;
		Assert.Equal (8, LoadedBy<ButtonClickListener> ("OnClickReplay"));
		Assert.Equal (1f, Time.timeScale);
		Time.timeScale = 0;
		// The banner is hidden first, so the later assert proves GoodBye shows it again.
		MoPubAds.hideBanner (true);
		Assert.Equal (0, LoadedBy<ButtonClickListener> ("OnClickGoodBye"));
		Assert.Equal (1f, Time.timeScale);
		Assert.False (MoPubAds.bannerHidden);
		Assert.Equal (11, LoadedBy<ButtonClickListener> ("ClickUpgrade"));
	}

	[Fact]
	public void Rate_and_feedback_open_their_links_and_analytics_follow_pause_and_quit ()
	{
		ButtonClickListener buttons = Make<ButtonClickListener> ();
		Send (buttons, "clickRate");
		Assert.Equal ("false", PlayerPrefs.GetString ("rateus"));
		Assert.Equal (AGameUtils.STORE_PAGE, Application.openedURL);
		Assert.False (buttons.rateusDialogue.activeSelf);
		buttons.rateusDialogue.SetActive (true);
		Send (buttons, "clickFeed");
		Assert.StartsWith ("mailto:", Application.openedURL);
		Assert.False (buttons.rateusDialogue.activeSelf);

		// Analytics closes on pause, reopens on resume and closes on quit.
		Send (buttons, "OnApplicationPause", true);
		Assert.False (AGameUtils.analyticsOpen);
		Send (buttons, "OnApplicationPause", false);
		Assert.True (AGameUtils.analyticsOpen);
		Send (buttons, "OnApplicationQuit");
		Assert.False (AGameUtils.analyticsOpen);
	}
}

/*
 * Checks the garage screens by building each listener with Make, saving the preferences it reads
 * first, then sending clicks and reading labels, popups, saved preferences and the scene loaded
 * next. CarPrefabs registers seven tagged car objects as resources so the listeners can load them
 * by path and BodyColor can read a painted body. InnerGarage and Upgrade bundle the setup order
 * those screens need. Coins and tickets are stored as strings, and a car index saved under CarId
 * counts from zero while prefab names count from one.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
	/// <summary>
	/// The seven car placeholders, each with a body to paint.
	/// </summary>
	static void CarPrefabs ()
	{
		// Cars are named car1 to car7. The Car and body tags are what the asserts and BodyColor
		// search for, and the Renderer gives each body a material to paint.
		for (int n = 1; n <= 7; n++) {
			GameObject car = new GameObject ("car" + n);
			car.tag = "Car";
			GameObject body = new GameObject ("body");
			body.tag = "body";
			body.AddComponent<Renderer> ();
			body.transform.parent = car.transform;
			// Registered under Prefabs/carN so that a load of that path returns this object. Here
			// car1 becomes the car already on show in InnerGarage.
			Host.SetResource ("Prefabs/car" + n, car);
		}
	}

	/// <summary>
	/// The inner garage scene in the given mode, with the first car on show.
	/// </summary>
	static InnerGarageListener InnerGarage (string mode)
	{
		// Scene 5 is the inner garage. The frame of length zero lets the requested load take
		// effect before anything is built.
		Application.LoadLevel (5);
		Host.Frame (0);
		CarPrefabs ();
		Object.Instantiate (Resources.Load ("Prefabs/car1"));
		// The mode is saved before the listener is built and run, so it is in place when the
		// listener first runs. It decides which scroll view opens.
		PlayerPrefs.SetString (GameSetting.INNER_GARAGE_SELECTION_KEY, mode);
		InnerGarageListener garage = Make<InnerGarageListener> ();
		Host.Frame (0.05f);
		return garage;
	}

	/// <summary>
	/// Reads _DiffuseColor from the first object tagged body, so the value is meaningful only while
	/// one car is in the scene.
	/// </summary>
	static Color BodyColor ()
	{
		return GameObject.FindWithTag ("body").GetComponent<Renderer> ().material.GetColor ("_DiffuseColor");
	}

	[Fact]
	public void Car_garage_entry_shows_the_car_list_and_both_balances ()
	{
		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, "100000");
		PlayerPrefs.SetString (GameSetting.PLAYER_TICKETS_KEY, "12");
		InnerGarageListener garage = InnerGarage (GameSetting.INNER_GARAGE_SELECTION_VALUE);
		Assert.True (garage.CarSelectionScrollView.activeSelf);
		Assert.False (garage.PaintSelectionScrollView.activeSelf);
		Assert.False (garage.sprtBgColorsBar.activeSelf);
		Assert.Equal ("100000", garage.lblPlayerCoins.text);
		Assert.Equal ("12", garage.lblPlayerTickets.text);
	}

	[Fact]
	public void Paint_garage_loads_the_current_car_and_its_colour_stays_for_the_outer_garage ()
	{
		// CarId 2 is the third car, so car3 replaces car1 and hangs under the turning cylinder.
		PlayerPrefs.SetInt ("CarId", 2);
		InnerGarageListener garage = InnerGarage (GameSetting.PAINT_GARAGE_SELECTION_VALUE);
		Assert.Equal ("car3(Clone)", GameObject.FindWithTag ("Car").name);
		Assert.Equal (garage.cylinder.transform, GameObject.FindWithTag ("Car").transform.parent);
		Assert.True (garage.PaintSelectionScrollView.activeSelf);
		Assert.False (garage.CarSelectionScrollView.activeSelf);

		// ClickColor3 paints with colour index 2. The outer garage in scene 4 then rebuilds car3
		// in that colour from state the paint garage left behind.
		Send (garage, "ClickColor3");
		Assert.Equal ((Color)GameSetting.CAR_COLORS_VALUE [2], BodyColor ());
		Application.LoadLevel (4);
		Host.Frame (0.05f);
		Make<OuterGarageListener> ();
		Assert.Equal ("car3(Clone)", GameObject.FindWithTag ("Car").name);
		Assert.Equal ((Color)GameSetting.CAR_COLORS_VALUE [2], BodyColor ());
	}

	[Fact]
	public void Outer_garage_shows_the_saved_car_in_its_colour_and_its_buttons_load_their_scenes ()
	{
		CarPrefabs ();
		PlayerPrefs.SetInt ("CarId", 1);
		// Colour slot 1 belongs to CarId 1, and the value 4 picks CAR_COLORS_VALUE[4].
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [1], 4);
		// The inspector action runs before activation, so the spawn point and the hidden loading
		// sprite are in place when the listener starts. The z of 5 shows the car is placed there.
		OuterGarageListener garage = Make<OuterGarageListener> (g => {
			g.carPosition.transform.position = new Vector3 (1, 0, 5);
			g.LoadingSprite.SetActive (false);
		});
		Assert.Equal ("car2(Clone)", GameObject.FindWithTag ("Car").name);
		Assert.Equal (5f, GameObject.FindWithTag ("Car").transform.position.z);
		Assert.Equal ((Color)GameSetting.CAR_COLORS_VALUE [4], BodyColor ());

		// ClickInnerGarage saves the car-list mode before scene 5 loads. ClickModify opens the
		// same scene in paint mode, so one key decides the mode. Each LoadedBy call builds a fresh
		// listener.
		Send (garage, "ClickInnerGarage");
		Assert.True (garage.LoadingSprite.activeSelf);
		Assert.Equal (GameSetting.INNER_GARAGE_SELECTION_VALUE, PlayerPrefs.GetString (GameSetting.INNER_GARAGE_SELECTION_KEY));
		Assert.Equal (5, Loaded ());
		Assert.Equal (5, LoadedBy<OuterGarageListener> ("ClickModify"));
		Assert.Equal (GameSetting.PAINT_GARAGE_SELECTION_VALUE, PlayerPrefs.GetString (GameSetting.INNER_GARAGE_SELECTION_KEY));
		Assert.Equal (6, LoadedBy<OuterGarageListener> ("ClickLevel"));
		Assert.Equal (10, LoadedBy<OuterGarageListener> ("ClickMyCars"));
		Assert.Equal (11, LoadedBy<OuterGarageListener> ("ClickUpgrade"));
		Assert.Equal (0, LoadedBy<OuterGarageListener> ("ClickBack"));
	}

	[Fact]
	public void A_locked_car_shows_its_price_and_is_bought_only_when_coins_and_tickets_cover_it ()
	{
		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, "100000");
		PlayerPrefs.SetString (GameSetting.PLAYER_TICKETS_KEY, "30");
		InnerGarageListener garage = InnerGarage (GameSetting.INNER_GARAGE_SELECTION_VALUE);
		// Item 5 uses lock key index 4 and costs 135000 coins plus 25 tickets. With 100000 coins
		// the purchase is refused and nothing is spent.
		Send (garage, "OnClickItem5");
		Assert.True (garage.LockButton.activeSelf);
		Assert.Equal ("135000", garage.lblCarPrice.text);
		Assert.Equal ("25", garage.lblcarTickets.text);
		Send (garage, "OnClickUnLock");
		Assert.Equal (GameSetting.NOCOIN_POPUP_BGNAME, garage.bgSprtMsg.spriteName);
		Assert.Equal ("100000", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("", PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [4]));

		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, "200000");
		// Called so the listener picks up the new 200000 balance. After the purchase, 200000 -
		// 135000 = 65000 coins and 30 - 25 = 5 tickets remain.
		garage.upDatePlayerCash ();
		Send (garage, "OnClickUnLock");
		Assert.Equal (GameSetting.SUCCES_POPUP_BGNAME, garage.bgSprtMsg.spriteName);
		Assert.Equal ("65000", garage.lblPlayerCoins.text);
		Assert.Equal ("5", garage.lblPlayerTickets.text);
		Assert.Equal (GameSetting.UNLOCKED_KEY, PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [4]));
		Assert.False (garage.LockButton.activeSelf);
		Send (garage, "ClickDone");
		Assert.False (garage.MessageBox.activeSelf);
		Assert.Equal ("car5(Clone)", GameObject.FindWithTag ("Car").name);
	}

	[Fact]
	public void A_locked_car_cannot_race_an_owned_one_can_and_the_arrows_wrap_within_four ()
	{
		InnerGarageListener garage = InnerGarage (GameSetting.INNER_GARAGE_SELECTION_VALUE);
		// Car 6 is locked, so racing it is refused with the no-coin popup, and no car is found
		// while the popup is open. ClickDone brings car6 back, and one frame later the popup's
		// TweenScale is gone.
		Send (garage, "OnClickItem6");
		Send (garage, "OnClickGoRace");
		Assert.Equal (GameSetting.NOCOIN_POPUP_BGNAME, garage.bgSprtMsg.spriteName);
		Assert.Null (GameObject.FindWithTag ("Car"));
		Send (garage, "ClickDone");
		Assert.Equal ("car6(Clone)", GameObject.FindWithTag ("Car").name);
		Assert.False (garage.MessageBox.activeSelf);
		Host.Frame (0.05f);
		Assert.Null (garage.MessageBox.GetComponent<TweenScale> ());

		Send (garage, "OnClickItem1");
		// From car 1, the previous arrow wraps to car4 and the next arrow goes back to car1, so
		// the arrows cycle through four cars.
		Send (garage, "ClickPrevCar");
		Assert.Equal ("car4(Clone)", GameObject.FindWithTag ("Car").name);
		Send (garage, "ClickNextCar");
		Assert.Equal ("car1(Clone)", GameObject.FindWithTag ("Car").name);
		Send (garage, "OnClickItem3");
		// Car 3 is owned, so it races: CarId is set to 2 and scene 6 loads.
		Send (garage, "OnClickGoRace");
		Assert.Equal (2, PlayerPrefs.GetInt ("CarId"));
		Assert.Equal (6, Loaded ());
	}

	[Fact]
	public void My_cars_shows_the_unlocked_icons_and_saves_the_owned_count ()
	{
		// Lock keys 2 and 6 are unlocked. The icons start at alpha 0, so only the listener can
		// raise them to 1. With these two keys the owned count is saved as 3.
		PlayerPrefs.SetString (GameSetting.CAR_LOCKED_KEYS [2], GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString (GameSetting.CAR_LOCKED_KEYS [6], GameSetting.UNLOCKED_KEY);
		MyCarsListener cars = Make<MyCarsListener> (c => {
			c.carsIcons = Many<UISprite> (7);
			foreach (UISprite icon in c.carsIcons)
				icon.alpha = 0;
		});
		Host.Frame (0.05f);
		Assert.Equal (new[] { 0f, 0f, 1f, 0f, 0f, 0f, 1f }, System.Array.ConvertAll (cars.carsIcons, i => i.alpha));
		Assert.Equal ("3", PlayerPrefs.GetString (GameSetting.OWN_CARS_KEY));
		Send (cars, "BackToOuterGarage");
		Assert.Equal (4, Loaded ());
	}

	/// <summary>
	/// The upgrade screen entered with the given car saved and the given coins and tickets.
	/// </summary>
	static UpgradeListener Upgrade (int car, string coins, string tickets)
	{
		PlayerPrefs.SetInt ("CarId", car);
		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, coins);
		PlayerPrefs.SetString (GameSetting.PLAYER_TICKETS_KEY, tickets);
		UpgradeListener upgrade = Make<UpgradeListener> ();
		Host.Frame (0.05f);
		return upgrade;
	}

	[Fact]
	public void Upgrades_show_the_current_cars_prices_and_are_paid_in_coins_and_tickets_or_refused ()
	{
		UpgradeListener upgrade = Upgrade (2, "20000", "12");
		Assert.Equal ("9000", upgrade.lblUpgradeCoins.text);
		Assert.Equal ("6", upgrade.lblUpgradeTickets.text);
		// Car 2 opens on an upgrade costing 9000 coins and 6 tickets, and the engine costs 13500
		// coins. Paying it leaves 20000 - 13500 = 6500 coins and 12 - 3 = 9 tickets spent.
		Send (upgrade, "ClickEngine");
		Assert.Equal ("engine-l", upgrade.sprtButtonLogo.spriteName);
		Assert.Equal ("13500", upgrade.lblUpgradeCoins.text);
		Send (upgrade, "ClickUpgrade");
		Assert.Equal (GameSetting.SUCCES_POPUP_BGNAME, upgrade.bgSprtMsg.spriteName);
		Assert.False (upgrade.LockButton.activeSelf);
		Assert.Equal ("6500", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("3", PlayerPrefs.GetString (GameSetting.PLAYER_TICKETS_KEY));

		// A second engine upgrade at 6500 coins is refused and leaves both balances as they were.
		// CheckCoinsAndTickets(100, 4) is also false with 3 tickets held.
		Send (upgrade, "ClickUpgrade");
		Assert.Equal (GameSetting.NOCOIN_POPUP_BGNAME, upgrade.bgSprtMsg.spriteName);
		Assert.False (GameSetting.CheckCoinsAndTickets (100, 4));
		Assert.Equal ("6500", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("3", PlayerPrefs.GetString (GameSetting.PLAYER_TICKETS_KEY));
		Assert.Equal (4, LoadedBy<UpgradeListener> ("ClickBack"));
	}

	[Fact]
	public void An_upgrade_bought_on_entry_pays_the_tires_price_shown ()
	{
		// Car 3 opens on the tires upgrade at 12000 coins and 8 tickets. Buying at once pays
		// exactly that: 20000 - 12000 = 8000 and 20 - 8 = 12.
		UpgradeListener upgrade = Upgrade (3, "20000", "20");
		Assert.Equal ("12000", upgrade.lblUpgradeCoins.text);
		Assert.Equal ("8", upgrade.lblUpgradeTickets.text);
		Send (upgrade, "ClickUpgrade");
		Assert.Equal ("8000", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("12", PlayerPrefs.GetString (GameSetting.PLAYER_TICKETS_KEY));
	}
}

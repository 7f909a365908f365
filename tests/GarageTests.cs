using UnityEngine;
using Xunit;

public class GarageTests : Play
{
	/// <summary>
	/// The seven car placeholders, each with a body to paint.
	/// </summary>
	static void CarPrefabs ()
	{
		for (int n = 1; n <= 7; n++) {
			GameObject car = new GameObject ("car" + n);
			car.tag = "Car";
			GameObject body = new GameObject ("body");
			body.tag = "body";
			body.AddComponent<Renderer> ();
			body.transform.parent = car.transform;
			Host.SetResource ("Prefabs/car" + n, car);
		}
	}

	/// <summary>
	/// The inner garage scene in the given mode, with the first car on show.
	/// </summary>
	static InnerGarageListener InnerGarage (string mode)
	{
		CarPrefabs ();
		Object.Instantiate (Resources.Load ("Prefabs/car1"));
		PlayerPrefs.SetString (GameSetting.INNER_GARAGE_SELECTION_KEY, mode);
		InnerGarageListener garage = Make<InnerGarageListener> ();
		Host.Frame (0.05f);
		return garage;
	}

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
		PlayerPrefs.SetInt ("CarId", 2);
		InnerGarageListener garage = InnerGarage (GameSetting.PAINT_GARAGE_SELECTION_VALUE);
		Assert.Equal ("car3(Clone)", GameObject.FindWithTag ("Car").name);
		Assert.Equal (garage.cylinder.transform, GameObject.FindWithTag ("Car").transform.parent);
		Assert.True (garage.PaintSelectionScrollView.activeSelf);
		Assert.False (garage.CarSelectionScrollView.activeSelf);

		Send (garage, "ClickColor3");
		Assert.Equal ((Color)GameSetting.CAR_COLORS_VALUE [2], BodyColor ());
		Application.LoadLevel (4);
		Host.Frame (0.05f);
		Make<OuterGarageListener> ();
		Assert.Equal ("car3(Clone)", GameObject.FindWithTag ("Car").name);
		Assert.Equal ((Color)GameSetting.CAR_COLORS_VALUE [2], BodyColor ());
	}
}

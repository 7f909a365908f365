using UnityEngine;

/// <summary>
/// The game's settings: scene numbers, preference keys, prices and colours, and the popup and
/// payment helpers the screens share.
/// </summary>
public class GameSetting {

	/// <summary>
	/// Build index of the first of the twelve level scenes (7..18).
	/// </summary>
	public const int LEVEL_START_ID = 7;

	public const string UNLOCKED_KEY = "UnLocked";

	public static string[] CAR_LOCKED_KEYS = { "CAR1_LOCKED", "CAR2_LOCKED", "CAR3_LOCKED", "CAR4_LOCKED", "CAR5_LOCKED", "CAR6_LOCKED", "CAR7_LOCKED" };

	/// <summary>
	/// Per car, the index into CAR_COLORS_VALUE of the colour it is painted.
	/// </summary>
	public static string[] CURRENT_PLAYER_CAR_COLORS = { "CAR1_COLOR", "CAR2_COLOR", "CAR3_COLOR", "CAR4_COLOR", "CAR5_COLOR", "CAR6_COLOR", "CAR7_COLOR" };

	public static Color32[] CAR_COLORS_VALUE = {
		new Color32 (255, 255, 255, 255),
		new Color32 (200, 20, 20, 255),
		new Color32 (20, 60, 200, 255),
		new Color32 (20, 150, 60, 255),
		new Color32 (250, 200, 0, 255),
		new Color32 (30, 30, 30, 255),
		new Color32 (250, 120, 0, 255)
	};

	/// <summary>
	/// Ticket price per car, beside its coin price; the first car is free.
	/// </summary>
	public static int[] CAR_TICKETS_VALUE = { 0, 10, 15, 20, 25, 30, 40 };

	public const string PLAYER_COINS_KEY = "PLAYER_COINS";
	public const string PLAYER_TICKETS_KEY = "PLAYER_TICKETS";
	public const string KEY_LEVEL_ID = "LEVEL_ID";
	public const string LEVEL_KEY = "LEVEL";
	public const string KEY_PLAY_TIME = "PLAY_TIME";
	public const string OWN_CARS_KEY = "OWN_CARS";
	public const string TOTAL_FUEL_KEY = "TOTAL_FUEL";
	public const string GAME_BUTTON_SOUND_KEY = "BUTTON_SOUND";
	public const string COINS_DAY_KEY = "COINS_DAY";
	public const string COINS_MONTH_KEY = "COINS_MONTH";
	public const string COINS_HOUR_KEY = "COINS_HOUR";
	public const string COINS_MIN_KEY = "COINS_MIN";

	public const string INNER_GARAGE_SELECTION_KEY = "INNER_GARAGE_SELECTION";
	public const string INNER_GARAGE_SELECTION_VALUE = "CarGarage";
	public const string PAINT_GARAGE_SELECTION_VALUE = "PaintGarage";

	public const string NOCOIN_POPUP_BGNAME = "nocoin-popup";
	public const string SUCCES_POPUP_BGNAME = "success-popup";

	/// <summary>
	/// The product the store's coin packs buy: Google's test product, the one StoreScript credits.
	/// </summary>
	public const string purchasedId1 = "android.test.purchased";

	public static void addScaleTween (GameObject box) {
		TweenScale tween = box.AddComponent<TweenScale> ();
		tween.from = new Vector3 (10, 10, 10);
		tween.to = new Vector3 (360, 360, 360);
		tween.method = UITweener.Method.BounceIn;
	}

	public static void popUpMessage (GameObject box) {
		addScaleTween (box);
		box.SetActive (true);
	}

	/// <summary>
	/// Pays the price from the saved coins and tickets when both cover it; otherwise changes
	/// nothing and returns false.
	/// </summary>
	public static bool CheckCoinsAndTickets (int coins, int tickets) {
		int totalCoins = int.Parse (PlayerPrefs.GetString (PLAYER_COINS_KEY, "0"));
		int totalTickets = int.Parse (PlayerPrefs.GetString (PLAYER_TICKETS_KEY, "0"));
		if (totalCoins < coins || totalTickets < tickets)
			return false;
		PlayerPrefs.SetString (PLAYER_COINS_KEY, (totalCoins - coins).ToString ());
		PlayerPrefs.SetString (PLAYER_TICKETS_KEY, (totalTickets - tickets).ToString ());
		PlayerPrefs.Save ();
		return true;
	}
}

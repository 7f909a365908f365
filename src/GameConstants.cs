public class GameConstants {

	/// <summary>
	/// The current level's row, 0 for the first level; EnemyManager sets it from the loaded scene.
	/// </summary>
	public static int levelNo;

	/// <summary>
	/// The product id of the remove-ads purchase, looked up in the store's inventory.
	/// </summary>
	public static string inAppStringForRemoveAds = "remove_ads";
}

using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	static Store Open (string coins)
	{
		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, coins);
		Store store = Make<Store> (s => s.MessageBox.SetActive (false));
		Host.Frame (0.05f);
		return store;
	}

	[Fact]
	public void Tickets_are_bought_with_coins_or_refused ()
	{
		Store store = Open ("5000");
		Send (store, "ClickTicket1");
		Assert.Equal ("2000", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("2", PlayerPrefs.GetString (GameSetting.PLAYER_TICKETS_KEY));
		Assert.Equal ("2", store.playerTicket.text);
		Assert.Equal (GameSetting.SUCCES_POPUP_BGNAME, store.bgSprtMsg.spriteName);
		Assert.True (store.MessageBox.activeSelf);

		Send (store, "ClickTicket1");
		Assert.Equal ("2000", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("2", PlayerPrefs.GetString (GameSetting.PLAYER_TICKETS_KEY));
		Assert.Equal (GameSetting.NOCOIN_POPUP_BGNAME, store.bgSprtMsg.spriteName);
	}
}

/*
 * Checks the store: buying tickets and fuel with coins, the free-coin draw and its wait, coin
 * packs through the purchase answer, and the panel and back navigation. Open saves the coin
 * balance and hides the popups, inner background and sliders before the store starts.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	static Store Open (string coins)
	{
		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, coins);
		Store store = Make<Store> (s => {
			foreach (GameObject hidden in new[] { s.MessageBox, s.FreeMsgBox, s.BGInnerStore, s.CoinsSlider, s.TicketsSlider, s.FuelSlider })
				hidden.SetActive (false);
		});
		Host.Frame (0.05f);
		return store;
	}

	[Fact]
	public void Tickets_and_fuel_are_bought_with_coins_or_refused ()
	{
		// 5000 coins buy 2 tickets for 3000, leaving 2000. A second pack at 2000 coins is refused
		// and nothing changes.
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

		// Fuel pack 1 is refused at 2000 coins. With 10000 coins, pack 2 costs 9000 and brings
		// fuel to 3.
		Send (store, "ClickFuel1");
		Assert.Equal (GameSetting.NOCOIN_POPUP_BGNAME, store.bgSprtMsg.spriteName);
		PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, "10000");
		Send (store, "ClickFuel2");
		Assert.Equal ("1000", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal (3, PlayerPrefs.GetInt (GameSetting.TOTAL_FUEL_KEY));
		Assert.Equal (GameSetting.SUCCES_POPUP_BGNAME, store.bgSprtMsg.spriteName);
	}

	[Fact]
	public void Free_coins_come_for_five_tries_then_the_two_hour_wait ()
	{
		Store store = Open ("100");
		for (int i = 1; i <= 6; i++) {
			int before = int.Parse (PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
			Send (store, "clickFreeCoins");
			// The third word of the message is the gift, and it is checked against the change in
			// coins. A gift of 0 gives the Sorry header. The cash button is off only while the
			// free box shows.
			string gift = store.lblMessage.text.Split (' ') [2];
			Assert.Equal (before + int.Parse (gift), int.Parse (PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY)));
			Assert.Equal (gift == "0" ? "Sorry !" : "Congratulations !", store.lblMessageHeader.text);
			Assert.True (store.FreeMsgBox.activeSelf);
			Assert.False (store.btnCash.isEnabled);
			Send (store, "ClickOK");
			Assert.False (store.FreeMsgBox.activeSelf);
			Assert.True (store.btnCash.isEnabled);
		}
		// After six draws the saved attempts read 5 and the saved hour is the current hour. A
		// seventh draw says to wait, and a saved hour two earlier restarts attempts at 1.
		Assert.Equal (5, PlayerPrefs.GetInt ("attempts"));
		Assert.Equal (System.DateTime.Now.Hour, PlayerPrefs.GetInt (GameSetting.COINS_HOUR_KEY, -1));
		Send (store, "clickFreeCoins");
		Assert.Equal ("You wasted your all attempts. \n Please wait for two hours.", store.lblMessage.text);
		PlayerPrefs.SetInt (GameSetting.COINS_HOUR_KEY, System.DateTime.Now.Hour - 2);
		Send (store, "clickFreeCoins");
		Assert.Equal (1, PlayerPrefs.GetInt ("attempts"));
	}

	[Fact]
	public void A_coin_pack_credits_coins_only_when_the_purchase_is_answered_paid ()
	{
		Store store = Open ("100");
		// Without a paid answer nothing is credited. Once purchasedId1 is answered paid,
		// ClickCoins2 adds 630000 to the 100 already held.
		Send (store, "ClickCoins2");
		Assert.Equal ("100", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		GoogleIAB.answerPaid (GameSetting.purchasedId1);
		Send (store, "ClickCoins2");
		Assert.Equal ("630100", PlayerPrefs.GetString (GameSetting.PLAYER_COINS_KEY));
		Assert.Equal ("630100", store.playerCoins.text);
		Assert.Equal (GameSetting.SUCCES_POPUP_BGNAME, store.bgSprtMsg.spriteName);
	}

	[Fact]
	public void Panels_open_back_closes_them_then_leaves_for_the_scene_the_store_was_opened_from ()
	{
		// The store button in scene 3 loads the store, scene 7. Inside, the first back closes the
		// open panel and its popup, and the next back returns to scene 3. With the previous level
		// saved as 7, back loads scene 0.
		Application.LoadLevel (3);
		Host.Frame (0);
		Assert.Equal (7, LoadedBy<StoreButtonListener> ("OnClick"));
		Store store = Open ("0");
		Send (store, "clickFuel");
		Assert.False (store.OuterStoreButtons.activeSelf || store.OuterStoreLeftColumn.activeSelf);
		Assert.True (store.BGInnerStore.activeSelf && store.FuelSlider.activeSelf);
		Send (store, "ClickFuel1");
		Send (store, "clickBack");
		Assert.False (store.MessageBox.activeSelf || store.BGInnerStore.activeSelf || store.FuelSlider.activeSelf);
		Assert.True (store.OuterStoreButtons.activeSelf);
		Send (store, "clickBack");
		Assert.Equal (3, Loaded ());
		PlayerPrefs.SetInt ("previous level", 7);
		Assert.Equal (0, LoadedBy<Store> ("clickBack"));
	}
}

/*
 * Runs the store screen: an outer menu of free coins, tickets, coins, fuel and back, and inner
 * sliders that each sell one kind of item. Coin and ticket balances are kept in PlayerPrefs as
 * decimal strings and fuel as an int. Each purchase reads the balance, compares it with the price,
 * writes the new values, saves them, refreshes the labels and shows MessageBox with a success or
 * no-coin background. Coin packs go through a StoreScript component added in Awake, and its
 * success event credits the pack recorded in coinSelectionId. Free coins allow five draws, then
 * wait two hours, tracked by a stored day, month and hour.
 */
using UnityEngine;
using System;


public class Store : MonoBehaviour {
	
	/// <summary>
	/// Gift amounts picked by the random draw in loadFreeCoins; index 0 gives nothing and shows the
	/// "Sorry" header.
	/// </summary>
	private int[] FREE_COINS_VAL = {0,50,100,150};
	
	/// <summary>
	/// Price and quantity arrays are parallel: FUEL_PRICES[i] buys FUEL_QTY[i] fuel, and
	/// TICKETS_PRICES[i] buys TICKETS_QTY[i] tickets; the slider handlers pass 0 to 4.
	/// </summary>
	private float[] TICKETS_PRICES = {3000,630000,840000,1257000,2515500};
	private float[] FUEL_PRICES    = {3000,9000,15000,240000,45000};
	
	private int[] TICKETS_QTY   = {2,420,560,833,1677};
	private int[] FUEL_QTY      = {1,3,5,8,15};
	
	/// <summary>
	/// Coins credited per pack after a successful store purchase, indexed by coinSelectionId.
	/// </summary>
	private float[] COINS_QTY   = {600,630000,839333,1258000,2519444};
	
	private string package=string.Empty;
	/// <summary>
	/// ClickCoins1..5 set this before requesting a purchase, and the success listener reads it, so
	/// it holds whichever pack was chosen last when the event fires.
	/// </summary>
	private int coinSelectionId;
	
	public UISprite bgSprtMsg;
	public GameObject BGInnerStore;
	public GameObject CoinsSlider;
	public GameObject FuelSlider;
	public GameObject TicketsSlider;
	
	public GameObject OuterStoreLeftColumn;
	public GameObject OuterStoreButtons;
	
	public GameObject FreeMsgBox;
	public GameObject MessageBox;
	
	//Main store buttons
	public UIButton btnfreeCoins,btnCash,btnCoins,btnFuel,btnBACK;

	public UILabel lblMessageHeader,lblMessage;
	public UILabel playerCoins,playerTicket;	
	
	private StoreScript storeScript;
	void Awake() {
		// Adding the component and subscribing in Awake puts the listener in place before any
		// click handler can start a purchase.
		storeScript = gameObject.AddComponent<StoreScript>();		
		storeScript.OnSuccessfullPurchase_Event += StoreSuccessfullPurchaseEventListener;		
	}
	//Event of success  
	public void StoreSuccessfullPurchaseEventListener(string productId) {
		Debug.Log("**** StoreSceneScript:  PurchaseSuccessfullEventListener:-"+productId+"-");
		// The credited amount comes from coinSelectionId; productId is only logged.
		updateCoins(coinSelectionId);
	}
	
	void Start () {
		btnfreeCoins.defaultColor = Color.white;
		btnCash.defaultColor = Color.white;
		btnCoins.defaultColor = Color.white;
		btnFuel.defaultColor = Color.white;
		btnBACK.defaultColor = Color.white;
	}
	
	void clickFreeCoins(){
		// Below five attempts a draw runs at once; at five, FreeCoins decides from the stored time
		// whether the counter resets.
		if(PlayerPrefs.GetInt("attempts",0) < 5){
			loadFreeCoins();  
		}
		else{
			FreeCoins();
		}
	}
	
	void loadFreeCoins(){
		int attempts = PlayerPrefs.GetInt("attempts",0);
		Debug.Log(attempts+"attempts");
		attempts += 1;
		// Clamping keeps the counter at 5, which is the value clickFreeCoins compares against.
		if(attempts > 5){
			attempts = 5;
		}
		PlayerPrefs.SetInt("attempts",attempts);
		
		// The int overload of Random.Range excludes its max, so indexID is 0 to 3, matching the
		// four entries of FREE_COINS_VAL.
		int indexID=Mathf.RoundToInt(UnityEngine.Random.Range(0,4));
		
		if(indexID > 0){
			lblMessageHeader.text="Congratulations !";
			lblMessageHeader.color=Color.green;
			lblMessage.text="You got "+FREE_COINS_VAL[indexID]+" gift Coins";
			//increment coins in
    		int playerTempCoins=int.Parse(PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"0"));
			
			// Example: a stored "120" and a draw of index 2 add 100, saving "220".
			playerTempCoins+=FREE_COINS_VAL[indexID];
			
			playerCoins.text=playerTempCoins.ToString();
					
	    	PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY,playerTempCoins.ToString());
		}else{
			lblMessageHeader.text="Sorry !";
			lblMessageHeader.color=Color.red;
			lblMessage.text="You got "+FREE_COINS_VAL[indexID]+" gift Coins";
		}
		
		// The popup stays open with the outer buttons disabled until ClickOK reverses both.
		FreeMsgBox.SetActive(true);
		enableOuterStoreButtons(false);
	}
	
	void ClickOK() {
		enableOuterStoreButtons(true);
		FreeMsgBox.SetActive(false);
	}
	
	void clickCash(){
		// Each inner view hides the outer menu and shows one slider; clickBack undoes this.
		hideOuterStore(false);
		BGInnerStore.SetActive(true);
		TicketsSlider.SetActive(true);
	}
	
	void clickFuel(){
		hideOuterStore(false);
		BGInnerStore.SetActive(true);
		FuelSlider.SetActive(true);
	}
	
	void clickCoins(){
		hideOuterStore(false);
		BGInnerStore.SetActive(true);
		CoinsSlider.SetActive(true);
	}
	
	void enableOuterStoreButtons(bool t){
		btnfreeCoins.isEnabled =t;
		btnCash.isEnabled =t;
		btnCoins.isEnabled =t;
		btnFuel.isEnabled =t;
		btnBACK.isEnabled =t;
	}
	
	void hideOuterStore(bool isActive){
		OuterStoreButtons.SetActive(isActive);
		OuterStoreLeftColumn.SetActive(isActive);
	}
	
	void clickBack() {
		//if pop up is on screen
		if(MessageBox.activeSelf){
			// The popup is closed first so it does not stay over the next view.
			MessageBox.SetActive(false);
		}
				
		//check if the player is on store,if he is then go back to the previous level
		if(OuterStoreButtons.activeSelf){
			int previousLevel = PlayerPrefs.GetInt("previous level",0);
			// StoreButtonListener saves the scene index before opening scene 7; a saved 7 would
			// reload this scene, so scene 0 is used instead.
			if(previousLevel == 7){
			 	previousLevel = 0;
			}
			Application.LoadLevel(previousLevel);
		}
		//else show the store if lower screen is on
		else{
			hideOuterStore(true);
			BGInnerStore.SetActive(false);
					
			// The click handlers open one slider at a time, so only the first active one found
			// needs closing.
			if(CoinsSlider.activeSelf){
				CoinsSlider.SetActive(false);
			}else if(TicketsSlider.activeSelf){
				TicketsSlider.SetActive(false);
			}else if(FuelSlider.activeSelf){
				FuelSlider.SetActive(false);
			}
		}
	}
	#region Ticket
	private void ClickTicket1(){
		updateTickets(0);
	}
	private void ClickTicket2(){
		updateTickets(1);
	}
	private void ClickTicket3(){
		updateTickets(2);
	}
	private void ClickTicket4(){
		updateTickets(3);
	}
	private void ClickTicket5(){
		updateTickets(4);
	}
	#endregion
	
	#region Coins
	/// <summary>
	/// Each coin pack only records its index before the purchase request; the amount comes from
	/// COINS_QTY when the success event arrives.
	/// </summary>
	void ClickCoins1(){
		coinSelectionId = 0;
		storeScript.PurchaseProduct(GameSetting.purchasedId1);
	}
	void ClickCoins2(){
		coinSelectionId = 1;
		storeScript.PurchaseProduct(GameSetting.purchasedId1);
	}
	void ClickCoins3(){
		coinSelectionId = 2;
		storeScript.PurchaseProduct(GameSetting.purchasedId1);
	}
	void ClickCoins4(){
		coinSelectionId = 3;
		storeScript.PurchaseProduct(GameSetting.purchasedId1);
	}
	void ClickCoins5(){
		coinSelectionId = 4;
		storeScript.PurchaseProduct(GameSetting.purchasedId1);
	}
	#endregion
	
	#region Fuel
	void ClickFuel1(){
		updateFuel(0);

	}
	void ClickFuel2(){
		updateFuel(1);
	}
	void ClickFuel3(){
		updateFuel(2);
	}
	void ClickFuel4(){
		updateFuel(3);
	}
	void ClickFuel5(){
		updateFuel(4);
	}
	#endregion
	
	#region Update Methods
	bool updateTickets(int index){
    	float playerTempCoins=float.Parse(PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"0"));
		
		//check if it has enought coins to purchase
		if(playerTempCoins >= TICKETS_PRICES[index]){
    		// Example: coins "5000" and index 0 pass the 3000 check, tickets rise by 2 and coins
    		// drop to 2000.
    		int playerTempTickets=int.Parse(PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY,"0"));
			playerTempTickets+=TICKETS_QTY[index];
			
			PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY,playerTempTickets.ToString());
			
			playerTempCoins-=TICKETS_PRICES[index];
			
			PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY,playerTempCoins.ToString());
			
			// One Save writes both changed keys to disk together.
			PlayerPrefs.Save();
			
			
			playerCoins.text=playerTempCoins.ToString();
			playerTicket.text=playerTempTickets.ToString();
		
			bgSprtMsg.spriteName = GameSetting.SUCCES_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);
			return true;
		}

		bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
		GameSetting.popUpMessage(MessageBox);
		
		return false;
	}
	
	bool updateFuel(int index){
    	float playerTempCoins=int.Parse(PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"0"));
		
		//check if it has enought coins to purchase
		if(playerTempCoins >= FUEL_PRICES[index]){
			// Fuel is an int key, unlike coins and tickets. Example: index 2 with 20000 coins
			// passes the 15000 price, adds 5 fuel and leaves 5000 coins.
			int playerTotalFuel=PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY,0);
			playerTotalFuel+=FUEL_QTY[index];
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY,playerTotalFuel);
			
			playerTempCoins-=FUEL_PRICES[index];
			
			PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY,playerTempCoins.ToString());			
			
			PlayerPrefs.Save();
			
			playerCoins.text=playerTempCoins.ToString();
			
			bgSprtMsg.spriteName = GameSetting.SUCCES_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);
			return true;
		}
		
		bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
		GameSetting.popUpMessage(MessageBox);

		return false;
	}
	
	bool updateCoins(int index){
    	float playerTempCoins=int.Parse(PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"0"));
		
		// There is no price check here; the pack is added and the success popup shown. Example:
		// index 0 turns 100 coins into 700.
		playerTempCoins+=COINS_QTY[index];
		
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY,playerTempCoins.ToString());
		PlayerPrefs.Save();
		
		playerCoins.text=playerTempCoins.ToString();
			
		bgSprtMsg.spriteName = GameSetting.SUCCES_POPUP_BGNAME;
		GameSetting.popUpMessage(MessageBox);
		return true;

	}
	#endregion
	
	
	void FreeCoins(){
		int currentDay = DateTime.Now.Day;
		int currentMonth = DateTime.Now.Month;
		int currentYear = DateTime.Now.Year;
		int day = PlayerPrefs.GetInt(GameSetting.COINS_DAY_KEY,0);
		int month = PlayerPrefs.GetInt(GameSetting.COINS_MONTH_KEY,0);
		int currentHour = DateTime.Now.Hour;
		int currentMin = DateTime.Now.Minute;
		int currentSec = DateTime.Now.Second;
		int min = PlayerPrefs.GetInt(GameSetting.COINS_MIN_KEY,currentMin);
		int hour = PlayerPrefs.GetInt(GameSetting.COINS_HOUR_KEY,currentHour);
		// On the same day and month the hours are compared. Otherwise, including the first run
		// when the stored day defaults to 0, the current date and hour are recorded and a draw
		// runs at once.
		if(day == currentDay && month == currentMonth){
			// Only the hour fields count. Example: stored 10 and now 12 give 2, so attempts reset;
			// at 11 the difference is 1 and the wait message shows.
			hour = currentHour - hour;
			if(hour >= 2){
				PlayerPrefs.SetInt(GameSetting.COINS_HOUR_KEY,currentHour);
				// The counter is reset before loadFreeCoins so that this draw counts as attempt 1.
				PlayerPrefs.SetInt("attempts",0);
				Debug.Log("attempts have been resetted");
				loadFreeCoins();
			}
			else{
				lblMessageHeader.text="Sorry !";
				lblMessageHeader.color=Color.red;
				lblMessage.text="You wasted your all attempts. \n Please wait for two hours.";
				FreeMsgBox.SetActive(true);
				enableOuterStoreButtons(false);
			}
		}
		else{
			PlayerPrefs.SetInt(GameSetting.COINS_DAY_KEY,currentDay);
			PlayerPrefs.SetInt(GameSetting.COINS_MONTH_KEY,currentMonth);
			PlayerPrefs.SetInt(GameSetting.COINS_HOUR_KEY,currentHour);
			loadFreeCoins();
		}
		
		// Saves the stored date, hour and attempt count for later visits.
		PlayerPrefs.Save();
	}
}

/*
 * Shows and charges upgrade prices for the player's selected car. Each part has parallel coin and
 * ticket arrays indexed by the car ID read from "CarId". A part click sets buttonSelectionId,
 * changes the logo sprite and shows that part's prices. ClickUpgrade reads the same arrays, asks
 * GameSetting.CheckCoinsAndTickets whether the player can pay, and hides LockButton on success.
 */
using UnityEngine;

public class UpgradeListener : MonoBehaviour {
	/// <summary>
	/// Each array has seven entries, so "CarId" must be 0 to 6 or indexing throws
	/// IndexOutOfRangeException. Example: for car 2, tires cost 9000 coins and 6 tickets.
	/// </summary>
	private int[] TIRES_TICKETS_VALUE      = {2,4,6,8,10,12,14};
	private int[] TIRES_COINS_VALUE        = {3000,6000,9000,12000,15000,18000,21000};
	
	
	private int[] TRANSMISSION_TICKETS_VALUE = {5,7,9,11,13,15,17};
	private int[] TRANSMISSION_COINS_VALUE   = {7500,10500,13500,16500,19500,22500,25500};
	
	private int[] TURBO_TICKETS_VALUE       = {3,5,7,9,11,13,15};
	private int[] TURBO_COINS_VALUE         = {4500,7500,10500,13500,16500,19500,22500};
	
	private int[] ENGINE_TICKETS_VALUE      = {5,7,9,11,13,15,17};
	private int[] ENGINE_COINS_VALUE        = {7500,10500,13500,16500,19500,22500,25500};
	
	private int[] GEARBOX_TICKETS_VALUE     = {4,6,8,10,12,14,16};
	private int[] GEARBOX_COINS_VALUE       = {6000,9000,12000,15000,18000,21000,24000};
	
	public UISprite bgSprtMsg;
	public UISprite sprtButtonLogo;
	public GameObject LockButton;
	public GameObject MessageBox;
	
	private int carID;
	/// <summary>
	/// Starts at 0 to match the tire prices that Start shows before any part is clicked.
	/// </summary>
	private int buttonSelectionId=0;	
	
	public UILabel lblUpgradeCoins;
	public UILabel lblUpgradeTickets;
	
    private void Awake() {	
    }

    private void Start() {
        //get the player's select car ID
        carID=PlayerPrefs.GetInt("CarId",0);
		//show the price
		updatePrices(TIRES_COINS_VALUE[carID],TIRES_TICKETS_VALUE[carID]);			
	}
	
	void ClickBack() {
		Application.LoadLevel(4);
	}
		
	void ClickTires(){
		sprtButtonLogo.spriteName="tires-l";
		buttonSelectionId=0;
		updatePrices(TIRES_COINS_VALUE[carID],TIRES_TICKETS_VALUE[carID]);		
	}
	
	void ClickTransmission(){
		sprtButtonLogo.spriteName="transmition-l";
		buttonSelectionId=1;
		updatePrices(TRANSMISSION_COINS_VALUE[carID],TRANSMISSION_TICKETS_VALUE[carID]);
	}
	
	void ClickTurbo(){
		sprtButtonLogo.spriteName="turbo-l";
		buttonSelectionId=2;
		updatePrices(TURBO_COINS_VALUE[carID],TURBO_TICKETS_VALUE[carID]);
	}
	
	void ClickEngine(){
		sprtButtonLogo.spriteName="engine-l";
		buttonSelectionId=3;
		updatePrices(ENGINE_COINS_VALUE[carID],ENGINE_TICKETS_VALUE[carID]);
	}
	
	void ClickGearBox(){
		sprtButtonLogo.spriteName="gear box-l";
		buttonSelectionId=4;
		updatePrices(GEARBOX_COINS_VALUE[carID],GEARBOX_TICKETS_VALUE[carID]);
	}
	
	void updatePrices(int coins ,int tickets){
		lblUpgradeCoins.text=coins.ToString();
		lblUpgradeTickets.text=tickets.ToString();
	}

	void ClickUpgrade(){
		int coins=0;
		int tickets=0;
		
		// Maps buttonSelectionId 0 to 4 onto the part arrays in the same order as the click
		// handlers; any other value leaves both costs at 0.
		if(buttonSelectionId == 0){
			coins=TIRES_COINS_VALUE[carID];
			tickets=TIRES_TICKETS_VALUE[carID];
		}else if(buttonSelectionId == 1){
			coins=TRANSMISSION_COINS_VALUE[carID];
			tickets=TRANSMISSION_TICKETS_VALUE[carID];
		}else if(buttonSelectionId == 2){
			coins=TURBO_COINS_VALUE[carID];
			tickets=TURBO_TICKETS_VALUE[carID];
		}else if(buttonSelectionId == 3){
			coins=ENGINE_COINS_VALUE[carID];
			tickets=ENGINE_TICKETS_VALUE[carID];
		}else if(buttonSelectionId == 4){
			coins=GEARBOX_COINS_VALUE[carID];
			tickets=GEARBOX_TICKETS_VALUE[carID];
		}
		
		// The result only picks the success or no-coin background for the shared popup.
		if(GameSetting.CheckCoinsAndTickets(coins,tickets)){
			
			LockButton.SetActive(false);
			bgSprtMsg.spriteName = GameSetting.SUCCES_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);		
		}else{
		
			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);
		}
		
	}
}

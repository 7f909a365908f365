/*
 * Runs a garage screen in one of two modes, chosen at Start from a PlayerPrefs value. One mode is
 * a car list with lock, price and unlock controls; the other is a paint list that recolours the
 * saved car. Car choice is kept in two fields: carSelectionID is 1-based and builds the
 * 'Prefabs/carN' path, while carId is 0-based and is written to the "CarId" pref when a race
 * starts. Car clicks end in loadCar, which swaps the object tagged "Car" under the cylinder.
 * upDatePlayerCash copies coin and ticket balances into labels, and unLockCar parses them back
 * from those labels, so the labels must be filled before any unlock.
 */
using UnityEngine;



public class InnerGarageListener : MonoBehaviour
{

	public UISprite bgSprtMsg; 
	
	public GameObject LockButton;
	
	public UILabel lblCarPrice;
	
	public UILabel lblcarTickets;
	
	public UILabel lblPlayerCoins;
	public UILabel lblPlayerTickets;
	/// <summary>
	/// Letter set by OnClickItem2 to OnClickItem7 when they show a locked car; OnClickUnLock maps
	/// 'b' to 'g' onto price indexes 1 to 6. The default '\0' matches no branch there, so unlock
	/// buys nothing until a locked car has been clicked.
	/// </summary>
	private char itemSelection;
	
	public GameObject UnLockAllButton;
	
	public GameObject sprtBgColorsBar;
	
	public GameObject cylinder;
	
	/// <summary>
	/// Zero-based index of the car a race will use, saved as "CarId" by OnClickGoRace. The locked
	/// branches of the item handlers leave it unchanged, so it keeps the previous drivable car; it
	/// starts at 0.
	/// </summary>
	private int carId;
	
	public GameObject MessageBox;
	
	public UISprite sprtCarProp;
	
	
	public GameObject sprtSplash;
	
	 private string[] CAR_PRICE_KEYS = { "CAR_PRICE1", "CAR_PRICE2", "CAR_PRICE3", "CAR_PRICE4", "CAR_PRICE5", "CAR_PRICE6", "CAR_PRICE7" };

	public GameObject CarSelectionScrollView;
	public GameObject PaintSelectionScrollView;
	
	GameObject car;
	
	
	/// <summary>
	/// Coin price per car, indexed by carSelectionID - 1: car 2 costs 75000 and car 1, at index 0,
	/// costs nothing.
	/// </summary>
	private int[] CAR_PRICE_VALUE = { 0, 75000, 105000, 120000, 135000, 150000, 180000 };


	/// <summary>
	/// One-based car number used to build 'Prefabs/car' + n and the 'car properties' + n sprite
	/// name. The ClickColor handlers also overwrite it with a colour number.
	/// </summary>
	private int carSelectionID=1;

	private string package = string.Empty;


	void Awake()
	{

		// Returns before writing any prefs when no cylinder is assigned in this scene.
		if(!cylinder)
		  return;

		Debug.Log ("awake  ************");

		unlockcars ();
						
	}

	
	/// <summary>
	/// Writes the unlocked value to lock keys 1 to 3 (cars 2 to 4) on each Awake and saves
	/// PlayerPrefs to disk straight away.
	/// </summary>
	private void unlockcars()
	{

		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[1], GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[2], GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[3], GameSetting.UNLOCKED_KEY);

		PlayerPrefs.Save();
		
	}

	public void upDatePlayerCash()
	{
		
		
		// Returns when the coins label is unassigned, before it touches the tickets label.
		if(!lblPlayerCoins)
			return;


		
		string COINS = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY, "Nothing");
		
		
		
		// "Nothing" marks a missing coins key. The label then shows 40000 without storing it, and
		// a later unLockCar parses that label and saves the result. Tickets fall back to "0".
		if(COINS == "Nothing")
		{
			lblPlayerCoins.text = "40000";
		}
		else
		{
			lblPlayerCoins.text = COINS;

			
		}
		lblPlayerTickets.text = PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY, "0");
		
		
	}
	
	private void checkWhichGarage()
	{
		
		// If the pref matches neither value, for example because it was never set, neither init
		// runs and the scroll views keep their scene state.
		if ( PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY) == GameSetting.PAINT_GARAGE_SELECTION_VALUE)
		{
			initPaintGarage ();
			Debug.Log("paint loaded");
		}
		else if ( PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY) == GameSetting.INNER_GARAGE_SELECTION_VALUE)
		{
			initCarGarage ();
			Debug.Log("car  loaded");
		}
		
		
		
	}
	
	private void initCarGarage()
	{
		
		
		enableCarPaintGarage (true);
		
		
		
		
	}
	
	private void initPaintGarage()
	{
		
		
		enableCarPaintGarage (false);
		// CarId is zero-based while prefab names start at 1, so CarId 0 loads 'Prefabs/car1'.
		int carID = 1 + PlayerPrefs.GetInt("CarId", 0);
		Debug.Log ("Prefabs/car" + (carID ) );
		
		loadCar ("Prefabs/car" + carID);
		
		
		// Makes the car stats sprite fully transparent in paint mode.
		sprtCarProp.alpha = 0f;
		
		
		// With the lock button hidden, OnClickGoRace takes its race branch instead of showing the
		// no-coin popup.
		LockButton.SetActive (false);
		
		
		enableCarPaintGarage (false);
	
		
	}

	
	
	/// <summary>
	/// When t is true, the car list is shown and the colour bar and paint list are hidden; when
	/// false, the reverse. In both modes it then recolours the body of whatever car is currently in
	/// the scene.
	/// </summary>
	private void enableCarPaintGarage(bool t)
	{


				sprtBgColorsBar.SetActive (!t);
				CarSelectionScrollView.SetActive (t);
				PaintSelectionScrollView.SetActive (!t);
		
		
		// The colour index is read from the colour key of the current car (CarId).
		ApplyColor (GameSetting.CAR_COLORS_VALUE [PlayerPrefs.GetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], 0)]);
		
	}
	
	
	
	// Use this for initialization
	public void Start ()
	{
		checkWhichGarage ();
		// Fills the coin and ticket labels that unLockCar later parses when buying.
		upDatePlayerCash ();
	}

	public void ClickDone ()
	{
		Debug.Log ("done called********");

			// Brings back the car that OnClickGoRace hid. It also removes the box's TweenScale,
			// because popUpMessage adds a new one each time it opens the box.
			car.SetActive(true);
			MessageBox.SetActive (false);
			Destroy (MessageBox.GetComponent<TweenScale> ());
	}

	private void ClickNextCar ()
	{
		
		
		// Cycles through cars 1 to 4: stepping past 4 wraps to 1 (4 becomes 5, then 1) and hides
		// the lock, since car 1 costs 0.
		carSelectionID++;
		
		if (carSelectionID > 4) {	
			carSelectionID = 1; 
			LockButton.SetActive (false);
				}
		
		selectCar ();
		
	}
	
	private void ClickPrevCar ()
	{
		
		
		// Going below 1 wraps to 4 (1 becomes 0, then 4).
		carSelectionID--;
		if (carSelectionID < 1) {
			carSelectionID = 4;
			LockButton.SetActive (false);
		}
		
		selectCar ();
		
	}
	
	
	private void selectCar()
	{
				




		// A missing key (read as "Nothing") counts as locked, just like the stored "Locked" value.
		if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [1], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [1], "Nothing") == "Locked") {
						LockButton.SetActive (true);
				} else {

						carId = carSelectionID - 1;
						LockButton.SetActive (false);
				}
		loadCar ("Prefabs/car" + carSelectionID);
				// Car 1 never shows the lock, whatever the key test above decided.
				if (carSelectionID == 1) {

						LockButton.SetActive (false);
				}

	}
	
	public void OnClickItem1()
	{
				// Car 1 has no lock check and is selected without buying.
				carSelectionID = 1;
				Debug.Log ("Car 1");
				LockButton.SetActive (false);
		loadCar ("Prefabs/car" + carSelectionID);
				carId = carSelectionID - 1;

		
	}
	public void OnClickItem2()
	{
				carSelectionID = 2;
				
				// A locked or never-written car shows the lock button with its price and ticket
				// cost; for example, car 2 shows CAR_PRICE_VALUE[1] = 75000. It also records 'b'
				// for OnClickUnLock. carId keeps its old value, so a race cannot start with this
				// car while the lock is shown.
				if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [1], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [1], "Nothing") == "Locked") {
						LockButton.SetActive (true);
			lblCarPrice.text = CAR_PRICE_VALUE [carSelectionID - 1].ToString ();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
				itemSelection = 'b';
				} else {
						carId = carSelectionID - 1;
						LockButton.SetActive (false);
				}
		loadCar ("Prefabs/car" + carSelectionID);
	}
	public void OnClickItem3()
	{
			
			
				carSelectionID = 3;
			
				// Follows the same pattern as car 2, using lock key 2 and the letter 'c'.
				if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [2], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [2], "Nothing") == "Locked") {
						LockButton.SetActive (true);
			lblCarPrice.text = CAR_PRICE_VALUE [carSelectionID - 1].ToString ();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
				itemSelection = 'c';
				} else {
						LockButton.SetActive (false);
						carId = carSelectionID - 1;
		
		
				}
		loadCar ("Prefabs/car" + carSelectionID);
	}
	public void OnClickItem4()
	{
				carSelectionID = 4;
			
				if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [3], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [3], "Nothing") == "Locked") {
						LockButton.SetActive (true);
			lblCarPrice.text = CAR_PRICE_VALUE [carSelectionID - 1].ToString ();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
				itemSelection = 'd';
				} else {
						LockButton.SetActive (false);
						carId = carSelectionID - 1;
		
		
				}
		loadCar ("Prefabs/car" + carSelectionID);
	}
	public void OnClickItem5()
	{
				carSelectionID = 5;
				// unlockcars does not write lock key 4, so this car's state depends on what was
				// saved earlier, such as a purchase through unLockCar(4).
				if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [4], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [4], "Nothing") == "Locked") {
						LockButton.SetActive (true);
			lblCarPrice.text = CAR_PRICE_VALUE [carSelectionID - 1].ToString ();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
				itemSelection = 'e';
				} else {
						LockButton.SetActive (false);
						carId = carSelectionID - 1;
		
		
				}
		loadCar ("Prefabs/car" + carSelectionID);
	}
	public void OnClickItem6()
	{
				carSelectionID = 6;
				if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [5], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [5], "Nothing") == "Locked") {
						LockButton.SetActive (true);
			lblCarPrice.text = CAR_PRICE_VALUE [carSelectionID - 1].ToString ();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
				itemSelection = 'f';
				} else {
						LockButton.SetActive (false);
						carId = carSelectionID - 1;
		
		
				}
		loadCar ("Prefabs/car" + carSelectionID);
	}
	
	public void OnClickItem7()
	{
				carSelectionID = 7;
				if (PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [6], "Nothing") == "Nothing" || PlayerPrefs.GetString (GameSetting.CAR_LOCKED_KEYS [6], "Nothing") == "Locked") {
						LockButton.SetActive (true);
			lblCarPrice.text = CAR_PRICE_VALUE [carSelectionID - 1].ToString ();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
				itemSelection = 'g';
				} else {
						LockButton.SetActive (false);
						carId = carSelectionID - 1;
		
		
				}
		loadCar ("Prefabs/car" + carSelectionID);
	}
	
	public void OnClickGoRace()
	{
				
					// An active lock button means the shown car has not been bought. The code then
					// shows the no-coin popup and hides the car until ClickDone shows it again.
					if (LockButton.activeSelf) {
				
			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);
						car = GameObject.FindWithTag ("Car");
			car.SetActive(false);
					
					

				} else {
			
						// Saves the zero-based carId that the outer garage and paint mode read
						// back as "CarId", then loads the next build index after this scene.
						PlayerPrefs.SetInt ("CarId", carId);
			Debug.Log ("quick race ** caleed" + carId);
						if (sprtSplash)
							sprtSplash.SetActive (true);
						Application.LoadLevel (Application.loadedLevel + 1);
				} 
		

		
		
	}
	
	public void OnClickGoBack()
	{
				// Loads the previous build index.
				Application.LoadLevel (Application.loadedLevel - 1);
		
	}
	
	public void OnClickUnLockAll()
	{
				Debug.Log ("all cars are unlocked");
				// Only writes log messages, with a second one on iPhone; no prefs change here.
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
						
			Debug.Log ("Purchasing Cars from the store");
		}
	}
	
	public void OnClickUnLock()
	{
				Debug.Log ("uhnlock calledddddd******");

						// Maps the letter from the last locked-car click to its price index: 'b'
						// is car 2 at index 1, and so on up to 'g', which is car 7 at index 6.
						if (itemSelection == 'b') {
								unLockCar (1);
						} else if (itemSelection == 'c') {
								unLockCar (2);
						} else if (itemSelection == 'd') {
								unLockCar (3);
						} else if (itemSelection == 'e') {
								unLockCar (4);
						} else if (itemSelection == 'f') {
								unLockCar (5);
						} else if (itemSelection == 'g') {
								unLockCar (6);
						}

		
		// Refreshes the labels from PlayerPrefs; after a failed or skipped purchase it simply
		// re-reads the same values.
		upDatePlayerCash ();

	}
	
	private void unLockAllCars()
	{
		// The first popup opens only while lock key 3 is not unlocked; the second one below opens
		// on every call.
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3])!=GameSetting.UNLOCKED_KEY)
		{
		popUpMessage("Thank you for\npurches.\nYou have\nsucccesfully\nunlocked all\nthe cars. ");
		}
		for(int i =0 ;i<5; i++)
		{
			PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[i], "UnLocked");
			
		}
		LockButton.SetActive(false);
		UnLockAllButton.SetActive(false);
		
		popUpMessage("Thank you for\npurches.\nYou have\nsucccesfully\nunlocked all\nthe cars. ");
		
	}
	
	/// <summary>
	/// Balances come from the label text rather than PlayerPrefs, so both labels must hold integers
	/// (int.Parse throws otherwise). Both coins and tickets must cover the cost at index i. For
	/// example, i = 1 with 80000 coins and enough tickets leaves 5000 coins; the new balances are
	/// saved as strings and the car's lock key is set.
	/// </summary>
	private void unLockCar(int i)
	{
		
		int TOTAL_COINS  = 0;
		int TOTAL_TICKETS = 0;
		TOTAL_COINS = int.Parse(lblPlayerCoins.text);
		TOTAL_TICKETS = int.Parse (lblPlayerTickets.text);

		if (TOTAL_COINS >= CAR_PRICE_VALUE [i] && TOTAL_TICKETS >= GameSetting.CAR_TICKETS_VALUE [i]) {
						// do coin deduction 
						TOTAL_COINS -= CAR_PRICE_VALUE [i];
						TOTAL_TICKETS -= GameSetting.CAR_TICKETS_VALUE [i];
						PlayerPrefs.SetString (GameSetting.PLAYER_COINS_KEY, TOTAL_COINS.ToString ());
						PlayerPrefs.SetString (GameSetting.PLAYER_TICKETS_KEY, TOTAL_TICKETS.ToString ());

						PlayerPrefs.SetString (GameSetting.CAR_LOCKED_KEYS [i], GameSetting.UNLOCKED_KEY);
						LockButton.SetActive (false);
						
						// The bought car becomes the race car; i already equals the zero-based
						// carId, since car 2 uses index 1.
						carId = i;
			bgSprtMsg.spriteName = GameSetting.SUCCES_POPUP_BGNAME;
						popUpMessage (" You have\n succcesfully\n unlocked the car.\n Get More Cash ");
				} else {
				

			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);
					
				}
	}
	
	
	/// <summary>
	/// Each call adds a new TweenScale that bounces the box from scale 10 to 360, then shows the
	/// box. ClickDone and MessageBoxButtonListener remove the tween when the box closes.
	/// </summary>
	private void popUpMessage(string message)
	{
		
		TweenScale tween = MessageBox.AddComponent<TweenScale> ();
		
		tween.from = new Vector3 (10, 10, 10);
		tween.to = new Vector3 (360, 360, 360);
		tween.method = UITweener.Method.BounceIn;
		
		
		MessageBox.SetActive (true);
		
	}
	
	/// <summary>
	/// Removes the car tagged "Car" with DestroyImmediate, so later tag lookups in the same frame
	/// cannot return it. It then instantiates the prefab at the prefab's own position and rotation
	/// and parents it under the cylinder. The stats sprite name comes from carSelectionID, not from
	/// the path argument.
	/// </summary>
	private void loadCar(string prefabPath)
	{
		
		
		GameObject gameprefab = Resources.Load (prefabPath) as GameObject;
		
		GameObject  existingCar = GameObject.FindWithTag ("Car");
		
		DestroyImmediate (existingCar);
		
		car = Instantiate (gameprefab, gameprefab.transform.position, gameprefab.transform.rotation)as GameObject;
		car.transform.parent = cylinder.transform;
		
		Debug.Log ("car properties " + carSelectionID);
		
		sprtCarProp.spriteName = "car properties" + carSelectionID;
		
		
		
		
	}

	private void OnDisable()
	{
		
	}
	/// <summary>
	/// Finds the first object tagged "body" and sets "_DiffuseColor" on its renderer's material
	/// instance.
	/// </summary>
	public void ApplyColor(Color32 CarColor)
	{
		
		
		
		
		GameObject body = GameObject.FindGameObjectWithTag ("body");
		
		body.GetComponent<Renderer>().material.SetColor ("_DiffuseColor", CarColor);
	}
	
	
	
	/// <summary>
	/// Colour button n applies CAR_COLORS_VALUE[n-1] and saves n-1 under the colour key of the
	/// saved CarId. For example, button 3 with CarId 2 saves 2 under CURRENT_PLAYER_CAR_COLORS[2].
	/// carSelectionID is reused to hold n.
	/// </summary>
	private void ClickColor1()
	{
		
		carSelectionID = 1;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}
	
	private void ClickColor2()
	{
		
		
		
		carSelectionID = 2;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}
	
	
	private void ClickColor3()
	{
		
		carSelectionID = 3;
		
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}
	
	
	private void ClickColor4()
	{
		
		carSelectionID = 4;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}
	
	private void ClickColor5()
	{
		
		carSelectionID = 5;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}
	
	
	private void ClickColor6()
	{
		
		carSelectionID = 6;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}
	
	private void ClickColor7()
	{
		
		carSelectionID = 7;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt (GameSetting.CURRENT_PLAYER_CAR_COLORS [PlayerPrefs.GetInt ("CarId", 0)], carSelectionID - 1);
		
		
	}

	
}

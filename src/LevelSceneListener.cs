/*
 * Runs a level-select screen. At Start it hides the lock icon of each level whose saved lock key
 * reads unlocked, and it picks the range of keys from the "enivirement" pref that
 * OuterLevelListener writes. It then requests an interstitial ad. Level buttons store a zero-based
 * itemSelectionId, and ClickGamePlay loads GameSetting.LEVEL_START_ID plus that id. Analytics are
 * closed on pause and quit and opened again on resume.
 */
using UnityEngine;



public class LevelSceneListener : MonoBehaviour
{
	private string[] LEVEL_LOCKED_KEYS = { "LEVEL1_LOCKED", "LEVEL2_LOCKED", "LEVEL3_LOCKED", "LEVEL4_LOCKED", "LEVEL5_LOCKED", "LEVEL6_LOCKED", "LEVEL7_LOCKED", "LEVEL8_LOCKED", "LEVEL9_LOCKED", "LEVEL10_LOCKED" ,"LEVEL11_LOCKED","LEVEL12_LOCKED"};

	public UISprite bgSprtMsg; 

	public GameObject MessageBox;

		
	private string[] LEVEL_PRICE_KEYS = { "LEVEL_PRICE1", "LEVEL_PRICE2", "LEVEL_PRICE3", "LEVEL_PRICE4", "LEVEL_PRICE5", "LEVEL_PRICE6", "LEVEL_PRICE7" };

	private string[] LEVEL_TICKETS_KEYS = { "LEVEL_TICKET1", "LEVEL_TICKET2", "LEVEL_TICKET3", "LEVEL_TICKET4", "LEVEL_TICKET5", "LEVEL_TICKET6", "LEVEL_TICKET7" };
	
	/// <summary>
	/// Parallel coin and ticket costs per level, sharing one index; for example, index 5 costs
	/// 480000 coins and 15 tickets.
	/// </summary>
	private int[] LEVEL_PRICE_VALUE = { 0, 30000, 60000, 120000, 240000, 480000, 960000 };
	private int[] LEVEL_TICKETS_VALUE = { 0, 0, 0, 0, 0, 15, 25 };

	public UILabel lblCarName;

	public GameObject LoadingSprite;



	public UISprite carPic;
	
	int itemSelectionId = 0;
	
	
	public UILabel[] lblLevelName;
	
	public GameObject[] LockBars;
	
	public GameObject[] LockIcons;
	
	
	void OnApplicationQuit()
	{
				Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
				AGameUtils.closeAnalytics ();
	}
	
	
	void OnApplicationPause(bool pauseStatus) {
				if (pauseStatus==true) {
						AGameUtils.closeAnalytics();			
				} else {
						AGameUtils.initAnalytics();
				}		
		}
	
	
	// Use this for initialization
	void Start ()
	{

		if(PlayerPrefs.GetString("enivirement","nothing")=="hill")
		{
			levelUnlockHill();
		}else if(PlayerPrefs.GetString("enivirement","nothing")=="city")
		{
			levelUnlockCity();
		}else
		{
			// Any other value, including "hillcity" or a missing pref, takes the combined range.
			levelUnlockCityAndHill();
		}

		MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnSelectionId);

		
	}
	
	
	private void levelUnlockHill()
	{
		
		// Icon i reflects LEVEL_LOCKED_KEYS[i+1], so the first icon reads LEVEL2_LOCKED. The loop
		// only hides icons and never shows them again.
		for (int i = 0; i < LockIcons.Length-1; i++)
		{
			
			if(PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[i+1],"nothing")== GameSetting.UNLOCKED_KEY)
			{
				
				LockIcons[i].SetActive(false);
				
			}

		}
		
	}

	private void levelUnlockCity()
	{
		
		// City keys start at index 5, so icon 0 reads LEVEL6_LOCKED and icon 1 reads
		// LEVEL7_LOCKED, with i advancing together with k.
		int i = 5;
		Debug.Log("city called*****");
			for (int k = 0; k < LockIcons.Length-1; k++)
				{
						if (PlayerPrefs.GetString (LEVEL_LOCKED_KEYS [i], "nothing") == GameSetting.UNLOCKED_KEY) {
			
							LockIcons [k].SetActive (false);
			
						}
						i++;
				}
		
		Debug.Log(i+"level counter ***********");
	}

	
	private void levelUnlockCityAndHill()
	{
		
		// Keys start at index 9; the loop stops at the last of the twelve keys, so icons past it stay
		// locked.
		int i = 9;
		Debug.Log("city called*****");
		for (int k = 0; k < LockIcons.Length-1 && i < LEVEL_LOCKED_KEYS.Length; k++)
		{
			if (PlayerPrefs.GetString (LEVEL_LOCKED_KEYS [i], "nothing") == GameSetting.UNLOCKED_KEY) {
				
				LockIcons [k].SetActive (false);
				
			}
			i++;
		}
		
		Debug.Log(i+"level counter ***********");
	}
	

	
	
	/// <summary>
	/// Each level button stores its zero-based position; for example, clickLevel3 stores 2, and
	/// ClickGamePlay then loads LEVEL_START_ID + 2.
	/// </summary>
	private void clickLevel1()
	{
				itemSelectionId = 0;
		
		
	}
	
	private void clickLevel2()
	{
				itemSelectionId = 1;
				Debug.Log ("itemselection id***********" + itemSelectionId);

	}
	
	
	private void clickLevel3()
	{
				itemSelectionId = 2;

	}
	
	private void clickLevel4()
	{
				itemSelectionId = 3;		

	}
	
	private void clickLevel5()
	{
				itemSelectionId = 4;

	}
	
	private void clickLevel6()
	{
				itemSelectionId = 5;

	}
	
	private void clickLevel7()
	{
				itemSelectionId = 6;

	}
	
	
	private void clickLevel8()
	{
				itemSelectionId = 7;

	}

	private void clickLevel9()
	{
				itemSelectionId = 8;


	}

	private void clickLevel10()
	{

		itemSelectionId = 9;


	}
	private void clickLevel11()
	{
		
		itemSelectionId = 10;
		
		
	}
	private void clickLevel12()
	{
		
		itemSelectionId = 11;
		
		
	}


	
	/// <summary>
	/// Sets the message box background to the no-coin sprite, then hands the box to
	/// GameSetting.popUpMessage.
	/// </summary>
	private void levelUnlock(int i)
	{
		
		
		
		bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
		GameSetting.popUpMessage(MessageBox);
		
		
	}
	
	
	
	private void ClickBack()
	{
		LoadingSprite.SetActive (true);
		
		Application.LoadLevel (2);
		
		
		
	}
	
	private void ClickInnerGarage()
	{
		
		Application.LoadLevel (6);
		
	}
	
	
	private void ClickGamePlay()
	{
				// Shows the loading sprite, then loads the level scene at its offset from
				// LEVEL_START_ID.
				LoadingSprite.SetActive (true);

						Application.LoadLevel (GameSetting.LEVEL_START_ID + itemSelectionId);
		
		
	}

	
	/// <summary>
	/// Writes the chosen level index under LEVEL_KEY and flushes PlayerPrefs to disk.
	/// </summary>
	private void saveData()
	{

		PlayerPrefs.SetInt (	GameSetting.LEVEL_KEY,itemSelectionId);


		PlayerPrefs.Save ( );
		
	}
	
	
}

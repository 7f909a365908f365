/*
 * Shows the saved coin balance and best time from PlayerPrefs at start, falling back to "nothing"
 * and "00:00:00", and loads build index 0 on back.
 */
using UnityEngine;


public class LeaderBoardListener : MonoBehaviour
{
	
	public UILabel  BestTime;
	public UILabel Level1Coins;

	
	// Use this for initialization
	void Start ()
	{


		
		Level1Coins.text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"nothing");
		
		BestTime.text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");

	}
	
	
	private void ClickBack()
	{
		
		
		Application.LoadLevel (0);
		
		
		
	}
	
}

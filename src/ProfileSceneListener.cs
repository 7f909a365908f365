/*
 * Fills the profile labels from PlayerPrefs at start: coins (default "3000"), tickets, the
 * owned-car count written by MyCarsListener, and the play time in two labels. The array needs at
 * least five labels, at indexes 0 to 4.
 */
using UnityEngine;



public class ProfileSceneListener : MonoBehaviour
{

	public UILabel[] profileLbls;

	// Use this for initialization
	void Start ()
	{
		
		profileLbls[0].text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"3000");
		profileLbls[1].text = PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY,"0");
		profileLbls[2].text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");
		profileLbls[4].text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");
		profileLbls[3].text = PlayerPrefs.GetString(GameSetting.OWN_CARS_KEY,"1");
		
		
	}
	
	
	
	
	private void ClickBack()
	{
		
		
		Application.LoadLevel (0);
		
		
		
	}
	
	private void BackToOuterGarage()
	{
				Application.LoadLevel (4);
		
		
	}
}

/*
 * Counts owned cars at start. Car 0 counts as owned by default, and each later icon whose lock key
 * reads unlocked is made visible and adds one. The total is saved as a string under OWN_CARS_KEY,
 * which the profile screen displays.
 */
using UnityEngine;



public class MyCarsListener : MonoBehaviour
{

	public UISprite[] carsIcons;



	// Use this for initialization
	void Start ()
	{
		int countUnlockedCars = 1;
		for (int i = 1; i < carsIcons.Length; i++)
		{


			if (PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[i]) == GameSetting.UNLOCKED_KEY)
			{
				
				carsIcons[i].alpha = 255f;
				countUnlockedCars++;


			}
			
			


		}


		PlayerPrefs.SetString (GameSetting.OWN_CARS_KEY, countUnlockedCars.ToString());
		
		
	

		
	}
	
	
	private void BackToOuterGarage()
	{
				Application.LoadLevel (4);
		
		
	}
	
}

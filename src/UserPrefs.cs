/*
 * Creates one shared UserPrefs on first request and, only then, writes three fixed integer
 * PlayerPrefs values and saves them.
 */
using UnityEngine;

public class UserPrefs
{
	
	private static UserPrefs _instance;
	
	public static UserPrefs sharedInstance()
	{
		if(_instance == null)
		{
			_instance = new UserPrefs();
			Debug.Log("showing  UserPrefs: sharedInstance() ");
			// Stored values for these keys are overwritten on the first call in each run.
			setPreferences();	
		}
		return _instance;
	}
	
	private static void setPreferences()
	{
		
		
		PlayerPrefs.SetInt ("ad_flag", 1);
		PlayerPrefs.SetInt ("showChartboost", 0);	
		PlayerPrefs.SetInt("rateus",0);
		PlayerPrefs.Save();
	
	
	}

	
}

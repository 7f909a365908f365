/*
 * Runs a mission picker. Each mission button writes the "enivirement" pref ("hill", "city" or
 * "hillcity") that LevelSceneListener reads to choose its lock keys. The button also swaps the
 * highlight sprite and sets the build index that OnClickSelect loads. The default of 3 matches
 * mission 1, but no pref is written until a button is clicked.
 */
using UnityEngine;



public class OuterLevelListener : MonoBehaviour
{
	
	int itemSelection =3;


	public UISprite sprtMissionSelct;
	// Use this for initialization
	void Start ()
	{
		
		Debug.Log (Application.loadedLevel + "loaded level *************");
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
		
	}
	
	private void OnClickGoBack()
	{
		
		Application.LoadLevel (1);
		
		
	}
	
	private void OnClickSelect()
	{
		
		Application.LoadLevel (itemSelection);
		
		
	}
	
	private void OnClickMission2()
	{
		PlayerPrefs.SetString("enivirement","city");
		itemSelection = 4;
				sprtMissionSelct.spriteName = "mission2B";
		
	}
	private void OnClickMission1()
	{
		itemSelection = 3;
		PlayerPrefs.SetString("enivirement","hill");
				sprtMissionSelct.spriteName = "mission1B";
	}
	
	
	
	private void OnClickMission3()
	{
				itemSelection = 5;
				PlayerPrefs.SetString("enivirement","hillcity");
				sprtMissionSelct.spriteName = "mission3B";
		
	}
	
	
	
}

/*
 * Spawns the saved car at carPosition during Awake and paints its body with that car's saved
 * colour. Its buttons then load other scenes by build index. Before loading scene 5, two of them
 * write INNER_GARAGE_SELECTION_KEY as either the car value or the paint value. They save
 * PlayerPrefs so that InnerGarageListener.checkWhichGarage finds the choice and picks its mode.
 */
using UnityEngine;



public class OuterGarageListener : MonoBehaviour
{
	public GameObject carPosition;

	public GameObject LoadingSprite;

	void Awake()
	{
				
				loadOuterGarageCar ();
				
	}

	void Start ()
	{
		
		
	}
	
	
	private void loadOuterGarageCar()
	{
		// CarId is zero-based, so CarId 0 loads 'Prefabs/car1'.
		int carId = PlayerPrefs.GetInt ("CarId", 0);

		GameObject carPrefab = Resources.Load ("Prefabs/car" + (carId + 1)) as GameObject;
		
		Instantiate (carPrefab, carPosition.transform.position,carPosition.transform.rotation);
		
		GameObject body = GameObject.FindGameObjectWithTag ("body");
		
		// A missing colour key reads as index 0, the first colour.
		body.GetComponent<Renderer>().material.SetColor ("_DiffuseColor", GameSetting.CAR_COLORS_VALUE[PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[carId])]);
		
	}
	
	private void ClickBack()
	{
				Application.LoadLevel (0);
		
		
	}
	
	private void ClickInnerGarage()
	{
				LoadingSprite.SetActive (true);

				PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY, GameSetting.INNER_GARAGE_SELECTION_VALUE);
				PlayerPrefs.Save ();
				Application.LoadLevel (5);
		
		
	}
	
	private void ClickLevel()
	{
				LoadingSprite.SetActive (true);
				Application.LoadLevel (6);
		Debug.Log ("leve*****");
		
	}
	
	private void ClickModify()
	{
				LoadingSprite.SetActive (true);
		PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY, GameSetting.PAINT_GARAGE_SELECTION_VALUE);
		PlayerPrefs.Save ();	
		Application.LoadLevel (5);
		
	}
	
	private void ClickMyCars()
	{

				Application.LoadLevel (10);
		
	}
	
	private void ClickUpgrade()
	{


				Application.LoadLevel (11);
		
	}
}

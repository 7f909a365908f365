/*
 * isFired stays true from button press until release; JoyStickFPSController polls it.
 */
using UnityEngine;


public class ShootListener : MonoBehaviour {
	
	public bool isFired = false;
	public ShootListener(){}
	
	void OnPress( bool isPressed)
	{
		isFired = isPressed;
	}
}

/*
 * Copies the press state into isFiredMissile; JoyStickFPSController also clears it after each
 * launched missile.
 */
using UnityEngine;


public class ShootListenerMissile : MonoBehaviour {
	
	public bool isFiredMissile = false;
	public ShootListenerMissile(){}
	
	void OnPress( bool isPressed)
	{
		isFiredMissile = isPressed;
	}
}

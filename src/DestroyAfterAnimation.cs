/*
 * Restores normal game speed by resetting the time scale when HideAfterAnimation runs.
 */
using UnityEngine;

public class DestroyAfterAnimation : MonoBehaviour {

	private void Start () {
	}
	
	private void HideAfterAnimation(){
		Debug.Log ("hide after animation called*****");
		Time.timeScale = 1.0f;
	}

	private void Update () {
	
	}
}

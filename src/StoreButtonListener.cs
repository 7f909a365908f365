/*
 * Saves the current scene index under "previous level", then loads scene 7.
 */
using UnityEngine;

public class StoreButtonListener : MonoBehaviour {
	public void OnClick() {
	    PlayerPrefs.SetInt("previous level",Application.loadedLevel);
		Application.LoadLevel(7);
	}
}

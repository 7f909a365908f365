/*
 * Reads the button-sound setting once at Start. Only the exact value off turns UIButtonSound off;
 * a missing key leaves it on.
 */
using UnityEngine;

public class ButtonSoundSettings : MonoBehaviour
{
		public ButtonSoundSettings ()
		{
		}

		void Start ()
		{
				if (PlayerPrefs.GetString (GameSetting.GAME_BUTTON_SOUND_KEY, "nothing") == "off") {
						base.gameObject.GetComponent<UIButtonSound> ().enabled = false;
				} else {
						base.gameObject.GetComponent<UIButtonSound> ().enabled = true;
				}

		}
	
		// Update is called once per frame
		void Update ()
		{

		}
}

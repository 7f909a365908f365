/*
 * Runs the in-game menu buttons for pausing, help, quit confirmation, replay, returning home and
 * the rate-us dialogue. ClickPause and activeObjScreen pause the game: they set Time.timeScale to
 * 0, mute the car's audio sources and hide the control panels and map. ClickYes reverses this and
 * closes the quit box. Every handler that loads a scene first sets timeScale back to 1, because
 * timeScale carries over into the loaded scene. Analytics are closed when the app pauses or quits
 * and opened again on resume.
 */
using UnityEngine;

public class ButtonClickListener : MonoBehaviour
{
		public GameObject rateusDialogue;
		public GameObject HelpMsgBox;
		public GameObject QuitMsgBox;
		/// <summary>
		/// Only ClickHelp sets this, so ClickDone depends on ClickHelp having run first.
		/// </summary>
		private GameObject cam;
		public GameObject[] panels;
		public GameObject carmap;
		public GameObject objScreen;
	public bool MissileBtnPressed=true;
		void OnApplicationQuit (){
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		AGameUtils.closeAnalytics();
		}

	void OnApplicationPause (bool pauseStatus){
		if (pauseStatus) {
			AGameUtils.closeAnalytics ();
		}else{
			AGameUtils.initAnalytics ();
		}
	}

	void Start(){	
		MoPubAds.hideBanner (true);
	}

		void OnClickGoodBye ()
		{	
				Debug.Log ("click main menu called****");
				Time.timeScale = 1;
				MoPubAds.hideBanner (false);
				Application.LoadLevel (0);				
		}

		void home ()
		{				
				Time.timeScale = 1;
				Application.LoadLevel (0);				
		}

		void ClickHelp ()
		{
				HelpMsgBox.SetActive (true);
				GameSetting.addScaleTween (HelpMsgBox);
				Time.timeScale = 0; 
				
				cam = GameObject.FindGameObjectWithTag ("mapcamera");
				cam.SetActive (false);
		}

		void OnClickReplay ()
		{				
				Time.timeScale = 1;
				Debug.Log ("click replay called****");
				Application.LoadLevel (Application.loadedLevel);
		}

		void ClickDone ()
		{
				HelpMsgBox.SetActive (false);
				cam.SetActive (true);
				Time.timeScale = 1;
		}

		void ClickYes ()
		{
				carSoundOff (true);
				Time.timeScale = 1;
				
				QuitMsgBox.SetActive (false);
				activeAllButtons (true);		
				Debug.Log ("click yes called****");
		}

		/// <summary>
		/// Turns every AudioSource on the object tagged Car on or off; pass true to bring the sound
		/// back.
		/// </summary>
		void carSoundOff (bool t)
		{
				GameObject audio = GameObject.FindGameObjectWithTag ("Car");	
				AudioSource[] carAudio = audio.GetComponents<AudioSource> ();
			
				foreach (AudioSource aud in carAudio) {
						aud.enabled = t;
				}
		}

		void ClickPause ()
		{				
				carSoundOff (false);				
				activeAllButtons (false);

				Time.timeScale = 0;
				QuitMsgBox.SetActive (true);
		}

		void activeObjScreen ()
		{
				carSoundOff (false);	
				activeAllButtons (false);
				
				Time.timeScale = 0;
				objScreen.SetActive (true);
		}

		void ClickUpgrade ()
		{				
				Application.LoadLevel (11);				
		}
		void ClickMissile ()
		{				
				MissileBtnPressed = true;
				Debug.Log ("Missile pressed"+ MissileBtnPressed);				
		}	
		/// <summary>
		/// Shows or hides each panel and the car map. If carmap is not assigned, it is found once
		/// by the map tag and kept for later calls.
		/// </summary>
		void activeAllButtons (bool f)
		{
		
				for (int i=0; i< panels.Length; i++) {
						panels [i].SetActive (f);
				}
		
				if (carmap) {
						carmap.SetActive (f);
				} else {
						carmap = GameObject.FindGameObjectWithTag ("map");
						carmap.SetActive (f);
				}
		
		}

		/// <summary>
		/// Setting rateus to false stops GameOverListener.callRateUs from showing the dialogue
		/// again.
		/// </summary>
		void clickRate ()
		{
				PlayerPrefs.SetString ("rateus", "false");
				AGameUtils.rateUsLink ();
				rateusDialogue.SetActive (false);
		
		}

		void clickFeed ()
		{
				rateusDialogue.SetActive (false);
				AGameUtils.SendFeedbackMail ();
		}
}

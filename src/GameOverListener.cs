/*
 * Builds the result screen from what the gameplay scene saved in PlayerPrefs. The GameOver string
 * chooses between victory and failure. The saved level id drives level unlocking, the rate-us
 * prompt and replay. A win sets the next level's lock key to unlocked; any other value, including
 * Crash, TimeUp or a missing key, hides the next button. The message is then typed out one
 * character at a time, with a sound for each character.
 */
using UnityEngine;
using System.Collections;


public class GameOverListener : MonoBehaviour
{
		public UILabel gameOverText;
		private string gameText;
		public UISprite sprtMission;
		public AudioSource effectAudioSource;
	public AudioClip typing;
		public GameObject rateUsDialogue;
	int lastLoadedLevel;
		public GameObject nextButton;
	// Use this for initialization
	void Start ()
	{
		MoPubAds.hideBanner (false);
		MoPubAds.requestInterstitalAd (MoPubAds._interstitialOnGpEndId);
				lastLoadedLevel = PlayerPrefs.GetInt (GameSetting.KEY_LEVEL_ID);
				string[] locks = {"LEVEL1_LOCKED", "LEVEL2_LOCKED", "LEVEL3_LOCKED", "LEVEL4_LOCKED", "LEVEL5_LOCKED", "LEVEL6_LOCKED", "LEVEL7_LOCKED", "LEVEL8_LOCKED", "LEVEL9_LOCKED", "LEVEL10_LOCKED", "LEVEL11_LOCKED", "LEVEL12_LOCKED"};
				if (PlayerPrefs.GetString ("GameOver", "nothing") == "LevelComplete") {
				callRateUs ();
				if (PlayerPrefs.GetInt (GameSetting.KEY_LEVEL_ID) < 18) {
					Debug.Log ("level unlocked*******" + (lastLoadedLevel - GameSetting.LEVEL_START_ID));
					// The +1 unlocks the level after this one: if the level id is LEVEL_START_ID +
					// 2, locks[3] (LEVEL4_LOCKED) is set.
					PlayerPrefs.SetString (locks [lastLoadedLevel - GameSetting.LEVEL_START_ID + 1], GameSetting.UNLOCKED_KEY);
				}
								gameText = "You are victorious.";
								sprtMission.spriteName = "misson-complete";
								
						} else {
					nextButton.SetActive(false);
								gameText = "You failed this mission.\nBetter luck next time.";
								sprtMission.spriteName = "MISSION-FAILED";
								
						}
						StartCoroutine (typeText (gameOverText, gameText, 0));	
				
				}

		void home ()
		{				
				Time.timeScale = 1;
				Application.LoadLevel (0);				
		}

	void OnClickReplay ()
		{
				Debug.Log ("click replay called****");
			Application.LoadLevel (PlayerPrefs.GetInt (GameSetting.KEY_LEVEL_ID));
		}

		void OnClickGoodBye ()
		{	
				 Debug.Log ("click main menu called****");
		Time.timeScale =1;
		MoPubAds.hideBanner(false);
		Application.LoadLevel (2);
		}

		/// <summary>
		/// Adds one character every 0.1 s and starts a new coroutine for the next index, so a
		/// 20-character message takes about 2 s. The text is added after whatever the label already
		/// shows.
		/// </summary>
		IEnumerator typeText (UILabel lblText, string text, int currentIndex)
		{
				yield return new WaitForSeconds (0.1f);
				if (currentIndex < text.Length) {
						char[] s = text.ToCharArray ();					
						playSoundEffect(typing);
						lblText.text = lblText.text + s [currentIndex++];
						StartCoroutine (typeText (lblText, text, currentIndex));
				}					
		}
		void playSoundEffect(AudioClip audioClip){
				effectAudioSource.PlayOneShot (audioClip);
		}
		void callRateUs ()
		{
				// Prompts only after the levels at offsets 2, 5 and 8 from LEVEL_START_ID, and
				// only while rateus is true or not set.
				if ((lastLoadedLevel - GameSetting.LEVEL_START_ID == 2) || (lastLoadedLevel - GameSetting.LEVEL_START_ID == 5) || (lastLoadedLevel - GameSetting.LEVEL_START_ID == 8)) {
					
					if (PlayerPrefs.GetString ("rateus", "true") == "true") {
						
							rateUsDialogue.SetActive (true);
					}
				}
		}
		
		void clickRate ()
		{
				PlayerPrefs.SetString ("rateus", "false");
				AGameUtils.rateUsLink();
				rateUsDialogue.SetActive (false);
		}
		void clickFeed ()
		{
				rateUsDialogue.SetActive (false);
				AGameUtils.SendFeedbackMail();
		}
}

/*
 * Wraps the background, effects, movement and train AudioSources. The movement and train sources
 * are started or stopped only when their state would change, so repeated calls do not restart
 * them.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
		public AudioClip targetHitSound, ambienceSounf;
		public AudioSource bgSource;
		public AudioSource effectsSource;
		public AudioSource movementSource;
		public AudioSource trainSound;
		private AudioClip soundClip;
		public SoundManager ()
		{
		}
	
		public void playShootSound (AudioClip shootSound)
		{
				effectsSource.clip = shootSound;
				effectsSource.Play ();				
		}

		public void playMovementSound ()
		{
				if (!movementSource.isPlaying) {
						movementSource.Play ();
				}
		}

		public void stopMovementSound ()
		{
				if (movementSource.isPlaying) {
						movementSource.Stop ();
				}
		}

		public void playeTrainSound ()
		{
				if (!trainSound.isPlaying) {
						trainSound.Play ();
				}
		}

		public void stopTrainSound ()
		{		
				if (trainSound.isPlaying) {
						trainSound.Stop ();
				}
		}

		/// <summary>
		/// Plays the clip after delayTime through Invoke. The clip is kept in a field, so a second
		/// call before the first delay ends makes both plays use the newer clip.
		/// </summary>
		public void playSoundEffect (AudioClip soundClip, float delayTime)
		{
				this.soundClip = soundClip;
				Invoke ("playSound", delayTime);
		}

		private void playSound ()
		{
				Debug.Log ("******sound was invoked********");
				effectsSource.PlayOneShot (soundClip);
		}

		public void playTargetSound ()
		{
				effectsSource.clip = targetHitSound;
				effectsSource.Play ();
		}
}

/*
 * Spins a stage with horizontal touch swipes and tilts the player view with vertical ones. A swipe
 * sets a rotation budget that Update then spends over many frames, turning the stage a fixed
 * number of degrees each frame. Pitch is added up and clamped. Quick repeated swipes raise the
 * per-frame speed until the current spin ends.
 */
using UnityEngine;

public class CarRotationTouch : MonoBehaviour
{
		public float pitch;
		public float yaw;
		public Transform player;
		float initCamValue;
		public Transform stage;
		private float rotateSpeed = 3f;
		private float cameraRotateSpeed = 3f;
		float rotatePSec;
		public int invertPitch = 1;
		int IsClockWise=1;
		float lastSwipeTime;
		float deltaSwipeTime;
		float yawRange;
		// Use this for initialization
		void Start ()
		{
				initCamValue = player.eulerAngles.y;
				Debug.Log (Time.deltaTime + "delta time *******");
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Nothing resets yaw after a spin, so this branch keeps running. Once yawRange is
				// 0, it only resets the counters each frame until the next swipe sets a new range.
				if (yaw != 0) {
						if (rotatePSec < yawRange) {
								stage.Rotate (Vector3.up * rotateSpeed * IsClockWise);
								rotatePSec++;
						} else {
								rotatePSec = 0;
								yawRange = 0;
								rotateSpeed = 3f;
						}
				}

				if (Input.touches.Length <= 0) {
			
				} else { //Checking Input.
						for (int i = 0; i < Input.touchCount; i++) {
								if (guiTexture != null) {
										if (guiTexture.HitTest (Input.GetTouch (i).position)) { //makes sure the touch was on the guiTexture and not somewhere else on the screen
												if (Input.GetTouch (i).phase == TouchPhase.Began) {//Checking Touch Phases -Began -Moved -Ended
												}
				                                     
												if (Input.GetTouch (i).phase == TouchPhase.Ended) {
														OnTouchEnded ();
												}
				
												if (Input.GetTouch (i).phase == TouchPhase.Moved) {
														OnTouchMoved ();
												}
				
												if (Input.GetTouch (i).phase == TouchPhase.Stationary) {
												}
										}
								}
				
								switch (Input.GetTouch (i).phase) {
								case TouchPhase.Began:
										break;
										
								case TouchPhase.Ended:
										break;
										
								case TouchPhase.Moved:
										break;
										
								case TouchPhase.Stationary:
										break;
								}// end switch
						}//end for
				}
		}

		public void OnTouchMoved ()
		{		
				pitch += Input.GetTouch (0).deltaPosition.y * cameraRotateSpeed * Time.deltaTime;
				yaw = Input.GetTouch (0).deltaPosition.x * rotateSpeed * invertPitch * Time.deltaTime;
				if (yaw < 0) {
						IsClockWise = -1;
				} else {
						IsClockWise = 1;
				}
				yaw = Mathf.Abs (yaw);
				
				// Example: a 10 pixel swipe with rotateSpeed 3, invertPitch 1 and a 0.02 s frame
				// gives yaw 0.6 and yawRange 3000. Update then turns the stage 3 degrees per frame
				// for 3000 frames.
				yawRange = yaw * 10 * 500;
				Debug.Log ("moved . . . ." + yaw);

				pitch = Mathf.Clamp (pitch, -10, 10);
				player.eulerAngles = new Vector3 (pitch, initCamValue, 0);				
		
		}
		
		public void OnTouchEnded ()
		{
				deltaSwipeTime = Time.time - lastSwipeTime;
				// Two swipes that end within 0.4 s add 0.3 to rotateSpeed. Update puts it back to
				// 3 when a spin finishes.
				if (deltaSwipeTime < 0.4f && yaw != 0) {
						rotateSpeed += 0.3f;
				}
				lastSwipeTime = Time.time;
		}
}

/*
 * Keeps an NGUI label over a world target by projecting the target through its camera into the GUI
 * camera in every LateUpdate. The label follows the target and keeps its original scale only while
 * the projected depth is from 10 up to 20; otherwise it stays where it is at unit scale.
 */
using UnityEngine;

public class FloatingCarText : MonoBehaviour
{
		
		public Camera worldCamera, guiCamera;
		public GameObject target;
		Vector3 lblOriginalSize;
		// Use this for initialization
		void Start ()
		{
				lblOriginalSize = transform.localScale;
		}
	
		// Update is called once per frame
		void Update ()
		{			
				
	
		}

		void LateUpdate ()
		{
			float viewAngle = 5f;
				worldCamera = NGUITools.FindCameraForLayer (target.layer);
				guiCamera = NGUITools.FindCameraForLayer (gameObject.layer);
				
				Vector3 ta = worldCamera.WorldToViewportPoint (target.transform.position);
				ta = guiCamera.ViewportToWorldPoint (ta);
				if (ta.z >= 10f && ta.z < 20f) {
						ta.z = 0;
						transform.position = ta;
						transform.localScale = lblOriginalSize;
				} else {
						ta.z = 0;
						transform.localScale = Vector3.one;
				}
		}

}

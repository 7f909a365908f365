/*
 * Static helpers scale layout values from reference sizes of 800x480 and 960x640 to the current
 * Screen size, and also check the back key and network reachability.
 */
using UnityEngine;

public class Utils {
	
	public static float getX(float valX) {
		// The percent steps cancel, so the result is valX/800 of Screen.width. Example: 400 on a
		// 1280-wide screen gives 640.
		float newVal=(valX/800)*100;
		float nVal = (newVal/100)*Screen.width;
		return nVal;
	}
	
	public static float getY(float valY) {
		float newVal=(valY/480)*100;
		float nVal = (newVal/100)*Screen.height;
		return nVal;
	}
	
	public bool isBackKeyPressed() {
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	public static float percX(float valX) {
		float newVal=(valX/800)*100;
		float nVal = (newVal/100)*Screen.width;
		return nVal;
	}
	
	public static float percY(float valY) {
		float newVal=(valY/480)*100;
		float nVal = (newVal/100)*Screen.height;
		return nVal;
	}
	
	
	public static Vector3 getVector3(Vector3 vect) {		
		// Only x changes, scaled by 480/800 times the aspect ratio: the factor is 1 on an 800x480
		// screen and about 1.07 on 1280x720.
		vect.x = vect.x*480/800*Screen.width/Screen.height;
		return vect;
		}
	
	public static void makeMultiresObject(Transform obj){			
		float x=obj.localScale.x;
		float y=obj.localScale.y;
		
		// Only the X of scale and position are written back; on a 960x640 screen the factor
		// 640/960 × 960/640 is 1, so nothing changes.
		float newX=x*640/960*Screen.width/Screen.height;
		float newY=y*960/640*Screen.width/Screen.height;
			
		obj.localScale = new Vector3(newX, obj.localScale.y, obj.localScale.z);
		float newObjX=obj.localPosition.x*640/960*Screen.width/Screen.height;
		obj.localPosition=new Vector3(newObjX,obj.localPosition.y,obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj) {			
		float x=obj.localScale.x;
		
		float newX=x*640/960*Screen.width/Screen.height;
		return newX;
	}
	
	public static float getMultiObjectValueX(float oldObjectWidth_) {			
		float x=oldObjectWidth_;
		
		float newX=x*640/960*Screen.width/Screen.height;
		return newX;
	}
	
	public static float getMultiObjectY(Transform obj) {			
		float y=obj.localScale.y;
		
		float newY=y*960/640*Screen.width/Screen.height;
		return newY;
	}
	
	public static float getMultiObjPosX(float x) {	
	
		
		float newX=x*640/960*Screen.width/Screen.height;
		return newX;
	}
	//This code checks for device is Connected to the internet. 
	
	public static bool isInternetConnected() {
		// Either LAN or carrier data counts as connected; NotReachable returns false.
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}

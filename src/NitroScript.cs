using UnityEngine;

public class NitroScript : MonoBehaviour
{
	public UISlider slider;
	// Use this for initialization
	void Start ()
	{
		// Starts the slider halfway each time this object starts.
		slider.sliderValue=0.5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}

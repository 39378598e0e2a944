/*
 * On supported platforms, Awake initializes Unity Ads with test mode off and precaching disabled.
 * Start hooks the Button's click to show an ad, but only when Advertisement reports one ready.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Advertisements;

public class adbutton : MonoBehaviour {

	private Button myButton;
	
	void Start(){
		
		myButton = gameObject.GetComponent<Button> ();
		
		myButton.onClick.AddListener(() => {buttonPress();});
		
	}

	private void buttonPress(){
		
		
		
		if (Advertisement.isReady ()) {
			
			Advertisement.Show ();
			
		}
		
		
		
	}
	
	
	void Awake(){
		
		if (Advertisement.isSupported) {

			Advertisement.Initialize ("YOUR_ANDROID_GAME_ID", false);

			

			Advertisement.allowPrecache = false;
			
		}

      
	}
}

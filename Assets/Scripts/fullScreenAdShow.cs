/*
 * Handles the ad prompt buttons. "Yes" shows an AdMob interstitial on Android, and "No" asks the
 * root object's hideSpriteScript to close the ad panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class fullScreenAdShow : MonoBehaviour {

	Button myButton;
	AdmobVNTIS_Interstitial interstitial;
	// Use this for initialization
	void Start () 
	{
		myButton = gameObject.GetComponent<Button>();
		
		// Set Button OnClick to ButtonPress Event
		
		myButton.onClick.AddListener(() => {  ButtonPress(); });
		if(Application.platform == RuntimePlatform.Android)
		{
		// The interstitial is looked up only on Android, and ButtonPress uses it only under the
		// same platform check.
		interstitial=(AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
		}
		
	}
	void ButtonPress()
	{
		if(gameObject.name=="Yes")
		{
		if(Application.platform == RuntimePlatform.Android)
		{
		interstitial.showInterstitial();
		}
		}
		else if(gameObject.name=="No")
		{
		transform.root.gameObject.GetComponent<hideSpriteScript>().HideAdPanel();
		}
		
	}
}

using UnityEngine;
using UnityEngine.UI;

public class fullScreenAdShow : MonoBehaviour {

	Button myButton;
	AdmobVNTIS_Interstitial x;
	// Use this for initialization
	void Start () 
	{
		myButton = gameObject.GetComponent<Button>();
		
		// Set Button OnClick to GamePlayScene Event
		
		myButton.onClick.AddListener(() => {  GamePlayScene(); });
		if(Application.platform == RuntimePlatform.Android)
		{
		x=(AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
		}
		
	}
	void GamePlayScene()
	{
		if(gameObject.name=="Yes")
		{
		if(Application.platform == RuntimePlatform.Android)
		{
		x.showInterstitial();
		}
		}
		else if(gameObject.name=="No")
		{
		transform.root.gameObject.GetComponent<hideSpriteScript>().HideAdPanel();
		}
		
	}
}

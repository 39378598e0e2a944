using UnityEngine;
using UnityEngine.Advertisements;
public class uAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
	Advertisement.Initialize("YOUR_GAME_ID");
	}
}

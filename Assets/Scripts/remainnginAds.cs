using UnityEngine;

public class remainnginAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UnityEngine.UI.Text>().text= ((PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentLevelSelected")))-1)+"";
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<UnityEngine.UI.Text>().text= "Remaining ads : "+((PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentLevelSelected")))-1)+"";
	}
}

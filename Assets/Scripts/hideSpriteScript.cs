/*
 * On start, activates the marker for the saved current level and labels it by whether the stored
 * play string is "first" or "second". It also shows or hides child 11 as the ad panel when asked.
 */
using UnityEngine;

public class hideSpriteScript : MonoBehaviour {
public GameObject[] go;
	// Use this for initialization
	void Start () 
	{
		// A missing key reads as 0, so a fresh install starts at level 1. The go index is the
		// level minus 1, so level 3 activates go[2].
		if(PlayerPrefs.GetInt("currentLevel")==0)
		{
		PlayerPrefs.SetInt("currentLevel",1);
		}
		go[PlayerPrefs.GetInt("currentLevel") -1].SetActive(true);
	
		if(PlayerPrefs.GetString("WhichTimePlay") == "first")
		{
			go[PlayerPrefs.GetInt("currentLevel")-1].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "NEW LEVEL";
		}
		else if(PlayerPrefs.GetString("WhichTimePlay") == "second")
		{
			go[PlayerPrefs.GetInt("currentLevel")-1].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "YOU'RE HERE";
		}
	}
	public void ShowAdPanel()
	{
		transform.GetChild(11).gameObject.SetActive(true);
	}
	public void HideAdPanel()
	{
		transform.GetChild(11).gameObject.SetActive(false);
	}
}

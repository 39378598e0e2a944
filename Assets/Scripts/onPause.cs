/*
 * When the app resumes on the level selection scene with an ad dialog open, it decrements the
 * counter stored under the selected level's key and closes the dialog. It loads CarSelection once
 * that count reaches 1. On any pause change it pauses audio if the sound setting is "off".
 */
using UnityEngine;

public class onPause : MonoBehaviour {
bool paused=false;
	// Use this for initialization
	void Start () 
	{

		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
	GameObject adDialog;
void OnApplicationPause(bool pauseState) {
      paused = pauseState;
      if (paused) {
		Debug.Log("true");
      }else if(Application.loadedLevelName=="LevelSelectionScene"){
	  if(GameObject.Find("adDialog"))
	  {
	  // The selected level's name is itself the PlayerPrefs key, so a stored 3 becomes 2.
	  PlayerPrefs.SetInt(PlayerPrefs.GetString("CurrentLevelSelected"),PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentLevelSelected"))-1);
	  GameObject.Find("adDialog").SetActive(false);
		  if(PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentLevelSelected")) == 1)
		{
			Application.LoadLevel("CarSelection");
		}
	  }
	}
		if(PlayerPrefs.GetString("sound")=="off")
		{
		AudioListener.pause = true;
		}
    }
}

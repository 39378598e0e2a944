/*
 * Decides when the scene starts whether the finished race counts as failed or completed, and shows
 * the result on its Text. On completion it also saves progress and prize money to PlayerPrefs. It
 * reads the finishing place from LevelCompleteScript.postion and the level number from the scene
 * name, so the scene must be named Level followed by digits.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FailOrCompleteScript : MonoBehaviour
{


    void Start()
    {
       
        var txt = GetComponent<Text>();
        // The level number comes from stripping "Level" from the scene name; for example, Level5
        // parses to 5, which fails here when the stored position is 3 or more.
        if (LevelCompleteScript.postion >= 3&&int.Parse(Application.loadedLevelName.Replace("Level", "")) <= 12)
        {
            txt.color = Color.red;
            txt.text = "BAD LUCK, FAILED";
        }
        else if (int.Parse(Application.loadedLevelName.Replace("Level", "")) > 12 && LevelCompleteScript.postion >=1)
        {
			txt.color= Color.red;
			txt.text="BAD LUCK, FAILED";
		}
        else
        {
            // Completing the highest unlocked level raises currentLevel by one. Replaying an older
            // level instead appends ",N" to OpenLevel once, the list LevelSelection searches with
            // Contains.
            if (LevelSelection.PLAY_LEVEL == PlayerPrefs.GetInt("currentLevel"))
            {
                PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel") + 1);
                PlayerPrefs.SetString("WhichTimePlay", "first");
            }
            else if (!(PlayerPrefs.GetString("OpenLevel") + ",").Contains("," + Application.loadedLevelName.Replace("Level", "") + ","))
            {
                PlayerPrefs.SetString("OpenLevel", PlayerPrefs.GetString("OpenLevel") + "," + Application.loadedLevelName.Replace("Level", ""));
                Debug.Log(PlayerPrefs.GetString("OpenLevel"));
            }

            // The completion prize is added in every completed case, including replays.
            PlayerPrefs.SetInt("dollar", PlayerPrefs.GetInt("dollar") + AddCar.LEVEL_COMP_PRIZE);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }

}

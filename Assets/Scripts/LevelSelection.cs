/*
 * Handles the level buttons on the selection screen, each named by its level number, plus a back
 * button. Start unlocks a button when currentLevel has reached it or OpenLevel lists it. A click
 * on an unlocked button stores PLAY_LEVEL and loads CarSelection; a click on a locked one opens an
 * ad panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    private Button myButton;
    private int levelNO;
    public static int PLAY_LEVEL;
   
    private AdmobVNTIS_Interstitial interstitial;
    // Use this for initialization
    void Start()
    {
        if (gameObject.name != "back")
        {
            // Every button except back must have a name that parses as an integer, or int.Parse
            // throws.
            levelNO = int.Parse(gameObject.name);
            // A button unlocks when currentLevel is at least levelNO; for example, currentLevel 3
            // opens buttons 1 to 3. OpenLevel is a comma-prefixed list such as ",5,7".
            if (PlayerPrefs.GetInt("currentLevel") > levelNO - 1 || (PlayerPrefs.GetString("OpenLevel") + ",").Contains("," + levelNO + ","))
            {
                
                // Removing child 1 is what marks the button as unlocked. LevelNoPress treats a
                // child count of 2 as still locked.
                Destroy(transform.GetChild(1).gameObject);
                gameObject.GetComponent<Button>().interactable = true;

            }
        }
        
        myButton = gameObject.GetComponent<Button>();
        myButton.onClick.AddListener(() =>
        {
            LevelNoPress();
        }
        );
        if (Application.platform == RuntimePlatform.Android)
        {
            interstitial = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
        }
    }
   
    public void LevelNoPress()
    {
        if (gameObject.name == "back")
        {
            Application.LoadLevel("MainScene");
        }
        else
        {
            if (transform.childCount == 2)
            {
                PlayerPrefs.SetString("CurrentLevelSelected", gameObject.name);
                // A stored value of 1 or less under this level's key, including an unset key read
                // as 0, is raised to 4.
                if (PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentLevelSelected")) <= 1)
                {
                    PlayerPrefs.SetInt(PlayerPrefs.GetString("CurrentLevelSelected"),4);
                }
                transform.root.gameObject.GetComponent<hideSpriteScript>().ShowAdPanel();
                PLAY_LEVEL = levelNO;
            }
            else
            {
                
                if (PlayerPrefs.GetInt("currentLevel") == levelNO)
                {
                    // Replaying the highest unlocked level sets WhichTimePlay to second.
                    // FailOrCompleteScript resets it to first when that level is completed.
                    PlayerPrefs.SetString("WhichTimePlay", "second");
                }
                PLAY_LEVEL = levelNO;
                Application.LoadLevel("CarSelection");
            }
        }
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}

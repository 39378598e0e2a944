/*
 * Fills one label of the level-complete panel at Start, choosing which by the GameObject's name.
 * It reads the finish position from LevelCompleteScript and compares the coin total in AddCar with
 * the coins still tagged in the scene. It checks the timing values to decide whether the level
 * prize was earned.
 */
using UnityEngine;
using UnityEngine.UI;


public class GamePlaySceneLevelCompleteText : MonoBehaviour
{
    private Text txt;
	// Use this for initialization
	void Start ()
    {
        txt = GetComponent<Text> ();
        if (gameObject.name == "yourtime")
        {
            // This uses the same split at level 12 as FailOrCompleteScript.
            if (int.Parse(Application.loadedLevelName.Replace("Level", "")) <= 12)
            {
                txt.text = "3rd";
            }
            else if(int.Parse(Application.loadedLevelName.Replace("Level","")) > 12)
            {
                txt.text = "1st";
            }
        }if (gameObject.name == "winningtime")
        {
            // Shows postion plus one over the racer count, which is the EnemyCar children plus the
            // player.
            txt.text = LevelCompleteScript.postion +1 + " / "+ (GameObject.Find("EnemyCar").transform.childCount+1);
        }
        if (gameObject.name == "coin")
        {
            // Collected coins are the total minus those still tagged coin; for example, 20 total
            // with 5 left shows 15/20.
            txt.text =( AddCar.TotalCoins - GameObject.FindGameObjectsWithTag("coin").Length )+ "/" + AddCar.TotalCoins;
            if (AddCar.TotalCoins - GameObject.FindGameObjectsWithTag("coin").Length == 0)
            {
                txt.color = Color.green;
            }
        }if (gameObject.name == "coinMoney")
        {
            // Each collected coin is worth 90 dollars.
            txt.text = "$"+(AddCar.TotalCoins - GameObject.FindGameObjectsWithTag("coin").Length)*90;
            if (AddCar.TotalCoins - GameObject.FindGameObjectsWithTag("coin").Length == 0)
            {
                txt.color = Color.green;
            }
        }if (gameObject.name == "LevelMoney")
        {
            // Shows $0 when the finish came more than 3 seconds after the countdown reached zero.
            if (Time.time - 3f > AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley)
            {
                txt.color = Color.red;
                txt.text = "$0";
            }
            else
            {
                txt.text = "$"+AddCar.LEVEL_COMP_PRIZE;
            }
        }
	}
	

}

/*
 * Shows the race countdown as mm:ss, computed from static timing values in AddCar. Start draws the
 * initial time, winningTime minus TimeDeley. Once AddCar.IsStart is set, Update subtracts the time
 * elapsed since StartTime each frame and turns the text red under ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScenRemainingTime : MonoBehaviour
{
    private Text txt;
    // Use this for initialization
    void Start()
    {
        txt = GetComponent<Text>();
        txt.color = Color.white;
        
            // The time is rounded to whole seconds, then split; for example, 95 seconds left gives
            // r = 1 and r1 = 35, shown as 01:35, and 119.7 seconds shows 02:00.
            float r = Mathf.Floor(Mathf.RoundToInt(AddCar.winningTime - AddCar.TimeDeley) / 60);
            float r1 = Mathf.RoundToInt(AddCar.winningTime - AddCar.TimeDeley) % 60;
            string k;
            string s;
            // A leading zero keeps each part at two digits.
            if (r < 10)
            {
                k = "0" + r.ToString();
            }
            else
            {
                k = r.ToString();
            }
            if (r1 < 10)
            {
                s = "0" + Mathf.RoundToInt(r1).ToString();
            }
            else
            {
                s = r1.ToString();
            }
            if (AddCar.winningTime + AddCar.StartTime - Time.time > 0)
            {
                txt.text = k + ":" + s;
            }
       
    }

    // Update is called once per frame
    void Update()
    {
        if (AddCar.IsStart)
        {
            // The remainder, winningTime + StartTime - TimeDeley - Time.time, is recomputed every
            // frame from absolute time rather than counted down.
            float r = Mathf.Floor(Mathf.RoundToInt(AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time) / 60);
            float r1 = Mathf.RoundToInt(AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time) % 60;
            string k;
            string s;
            if (r < 10)
            {
                k = "0" + r.ToString();
            }
            else
            {
                k = r.ToString();
            }
            if (r1 < 10)
            {
                s = "0" + Mathf.RoundToInt(r1).ToString();
            }
            else
            {
                s = r1.ToString();
            }
            // Once the remainder is no longer positive the text stops updating and keeps the last
            // value shown.
            if (AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time > 0)
            {
                txt.text = k + ":" + s;
            }
            // The color test makes the switch to red happen only once.
            if (AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time < 10 && txt.color != Color.red)
            {
                txt.color = Color.red;
            }
        }

    }

}

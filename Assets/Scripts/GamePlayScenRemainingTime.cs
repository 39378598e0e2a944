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
            // minutes = 1 and seconds = 35, shown as 01:35, and 119.7 seconds shows 02:00.
            float minutes = Mathf.Floor(Mathf.RoundToInt(AddCar.winningTime - AddCar.TimeDeley) / 60);
            float seconds = Mathf.RoundToInt(AddCar.winningTime - AddCar.TimeDeley) % 60;
            string minutesText;
            string secondsText;
            // A leading zero keeps each part at two digits.
            if (minutes < 10)
            {
                minutesText = "0" + minutes.ToString();
            }
            else
            {
                minutesText = minutes.ToString();
            }
            if (seconds < 10)
            {
                secondsText = "0" + Mathf.RoundToInt(seconds).ToString();
            }
            else
            {
                secondsText = seconds.ToString();
            }
            if (AddCar.winningTime + AddCar.StartTime - Time.time > 0)
            {
                txt.text = minutesText + ":" + secondsText;
            }
       
    }

    // Update is called once per frame
    void Update()
    {
        if (AddCar.IsStart)
        {
            // The remainder, winningTime + StartTime - TimeDeley - Time.time, is recomputed every
            // frame from absolute time rather than counted down.
            float minutes = Mathf.Floor(Mathf.RoundToInt(AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time) / 60);
            float seconds = Mathf.RoundToInt(AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time) % 60;
            string minutesText;
            string secondsText;
            if (minutes < 10)
            {
                minutesText = "0" + minutes.ToString();
            }
            else
            {
                minutesText = minutes.ToString();
            }
            if (seconds < 10)
            {
                secondsText = "0" + Mathf.RoundToInt(seconds).ToString();
            }
            else
            {
                secondsText = seconds.ToString();
            }
            // Once the remainder is no longer positive the text stops updating and keeps the last
            // value shown.
            if (AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time > 0)
            {
                txt.text = minutesText + ":" + secondsText;
            }
            // The color test makes the switch to red happen only once.
            if (AddCar.winningTime + AddCar.StartTime - AddCar.TimeDeley - Time.time < 10 && txt.color != Color.red)
            {
                txt.color = Color.red;
            }
        }

    }

}

/*
 * Handles the car-selection buttons, each told apart by its GameObject name. Next and previous
 * cycle through unlocked cars and show the matching panel, while the back buttons load other
 * scenes. The chosen index lives in PlayerPrefs SelectiveCar and the unlocked cars in UnlockCar as
 * a string of digits, both shared with CarSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeCar : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject[] PanelArray;
    private Button myButton;
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameObject.name == "back")
        {
            transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.yellow;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameObject.name == "back")
        {
            transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.red;
        }
    }
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.GetInt("SelectiveCar") == 0)
        {
            PlayerPrefs.SetInt("SelectiveCar", 0);
        }
        // Car index 0 is unlocked by default.
        if (PlayerPrefs.GetString("UnlockCar") == string.Empty)
        {
            PlayerPrefs.SetString("UnlockCar", "0");
        }
        // Instances with an empty PanelArray skip showing a panel.
        if (PanelArray.Length > 0)
        {
            PanelArray[PlayerPrefs.GetInt("SelectiveCar")].gameObject.SetActive(true);
        }
        myButton = gameObject.GetComponent<Button>();

        myButton.onClick.AddListener(() =>
        {
            ButtonPress();
        }
        );
	}
    public void ButtonPress()
    {
        int index = PlayerPrefs.GetInt("SelectiveCar");
        if (gameObject.name == "next")
        {
            // Tries up to 8 following indices modulo 9 and takes the first digit found in
            // UnlockCar. For example, with car 7 selected and UnlockCar "0,7", it checks 8 and
            // then 0, and selects 0.
            for (int i = 1; i < 9; i++)
            {
                if (PlayerPrefs.GetString("UnlockCar").Contains(((PlayerPrefs.GetInt("SelectiveCar")+i)%9)+""))
                {
                    PlayerPrefs.SetInt("SelectiveCar", (PlayerPrefs.GetInt("SelectiveCar")+i)%9);
                    PanelArray[PlayerPrefs.GetInt("SelectiveCar")].gameObject.SetActive(true);
                    // The new panel is shown before the old one is hidden. If no other car is
                    // unlocked, nothing changes.
                    PanelArray[index].gameObject.SetActive(false);
                    break;
                }
            }
            
        }
        else if (gameObject.name == "previous")
        {
            for (int i = 1; i < 9; i++)
            {
                // Adding 27 keeps the left operand non-negative, because C# % keeps the sign; for
                // example, from 0 with i = 1 it gives 26 % 9 = 8.
                if (PlayerPrefs.GetString("UnlockCar").Contains(((PlayerPrefs.GetInt("SelectiveCar") - i + 27) % 9) + ""))
                {
                    PlayerPrefs.SetInt("SelectiveCar", (PlayerPrefs.GetInt("SelectiveCar") -i + 27) % 9);
                    PanelArray[PlayerPrefs.GetInt("SelectiveCar")].gameObject.SetActive(true);
                    PanelArray[index].gameObject.SetActive(false);
                    break;
                }
            }
           
        }
        else if (gameObject.name == "back")
        {
            Application.LoadLevel("LevelSelectionScene");
        }
        else if (gameObject.name == "backHelpSceneButton")
        {
            Application.LoadLevel("CarSelection");
        }
        else if (gameObject.name == "backCredits")
        {
            Application.LoadLevel("MainScene");
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}

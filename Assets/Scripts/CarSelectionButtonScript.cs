/*
 * Drives a menu button. Its label turns yellow on hover and red on exit. A click loads a scene
 * chosen by the button object's name: "Race" loads "Level" plus LevelSelection.PLAY_LEVEL, while
 * "Garage", "Help" and "Continue" load fixed scenes.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class CarSelectionButtonScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    
    // Use this for initialization
    void Start()
    {
        myButton = gameObject.GetComponent<Button>();
        myButton.onClick.AddListener(() => { CarSectionButton(); });
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The first child must carry a Text component for the hover colours to apply.
        transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.yellow;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.red;
    }
    public void CarSectionButton()
    {
        // A button with any other name does nothing when clicked.
        if(gameObject.name == "Race")
        {            
            Application.LoadLevel("Level" + LevelSelection.PLAY_LEVEL);
        }
        else if (gameObject.name == "Garage")
        {
            Application.LoadLevel("CarSelection2");
        }
        else if (gameObject.name == "Help")
        {
            Application.LoadLevel("help");
        }
        else if (gameObject.name == "Continue")
        {
            Application.LoadLevel("CarSelection");
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    UnityEngine.UI.Button myButton;
}

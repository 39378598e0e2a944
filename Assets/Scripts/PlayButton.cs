/*
 * Handles the main-menu buttons, each told apart by its GameObject name. Play, exit and credit
 * load scenes or quit, while soundOn and soundOff form a toggle pair. The sound choice persists in
 * the PlayerPrefs key sound as on or off and takes effect through AudioListener.pause, which
 * silences all audio. The hover handlers recolor the labels of text buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PlayButton : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    private Button myButton;
    public GameObject OnlySound;
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameObject.name == "play" || gameObject.name == "exit"||gameObject.name=="credit")
        {
            // Child 0 must hold a Text, which turns yellow while hovered and red after the pointer
            // leaves.
            transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.yellow;
        }
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameObject.name == "play" || gameObject.name == "exit"||gameObject.name=="credit")
        {
            transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.red;
        }
    }
    // Use this for initialization
    void Start()
    {
        // A missing key reads as empty, so on the first run sound defaults to on.
        if (PlayerPrefs.GetString("sound") == string.Empty)
        {
            PlayerPrefs.SetString("sound", "on");
        }
        // At Start, with sound off the soundOn button hides itself and pauses audio. With sound on
        // the soundOff button hides itself and unpauses.
        if (PlayerPrefs.GetString("sound") == "off")
        {
            if (gameObject.name == "soundOn")
            {
                gameObject.SetActive(false);
                AudioListener.pause = true;
            }
        }
        else if (PlayerPrefs.GetString("sound") == "on")
        {
            if (gameObject.name == "soundOff")
            {
                gameObject.SetActive(false);
                AudioListener.pause = false;
            }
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
        if (gameObject.name == "play")
        {
            Application.LoadLevel("LevelSelectionScene");
        }
        else if (gameObject.name == "exit")
        {
            Application.Quit();
        }
        else if (gameObject.name == "soundOn")
        {
            // Clicking soundOn turns sound off: it shows OnlySound, hides itself, saves off and
            // pauses audio.
            OnlySound.SetActive(true);
            gameObject.SetActive(false);
            PlayerPrefs.SetString("sound", "off");
            AudioListener.pause = true;
        }
        else if (gameObject.name == "soundOff")
        {
            // Clicking soundOff reverses this, saving on and unpausing audio.
            OnlySound.SetActive(true);
            gameObject.SetActive(false);
            PlayerPrefs.SetString("sound", "on");
            AudioListener.pause = false;
        }
        else if (gameObject.name == "credit")
        {
            Application.LoadLevel("credits");
        }
    }
}

/*
 * Handles touch-driven GUITexture menu buttons, each identified by its object name. A touch that
 * begins on the button highlights it, and a touch held or moved over it runs ButtonClic_Action once
 * for that name. A touch that ends on the button it began on restores the normal image and plays the
 * click clip. The sound button keeps its on/off state in the "sound" PlayerPrefs key and mutes
 * through AudioListener.pause, and Escape quits the application.
 */
using UnityEngine;

public class buttonScript : MonoBehaviour 
{
	string btn_type;
	string btn_typeBegin;
	public Texture2D normalBtnImage;
	public Texture2D SelecterBtnImage; 
	public GameObject HeloCopter;
	Texture2D temp;
    public AudioSource audioSource;
    float wheelMotorSpeed = 10f;
	// Use this for initialization
	void  Start () 
	{
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = Resources.Load("click") as AudioClip;
        // When sound was saved as off, the two images are swapped at start so the normal image
        // shows the muted state, matching the swap the sound toggle does on each press.
        if (PlayerPrefs.GetString("sound")=="false" && guiTexture.name == "sound_btn")
        {
            temp = normalBtnImage;
            normalBtnImage = SelecterBtnImage;
            SelecterBtnImage = temp;
            guiTexture.texture = normalBtnImage;
            AudioListener.pause = true;
        }
	}
	
	// Update is called once per frame
	void  Update () {
		if (Input.touchCount > 0) 
		{
			foreach (Touch touch in Input.touches) 
			{
				if (touch.phase == TouchPhase.Began) 
				{
					if (guiTexture.HitTest (touch.position)) 
					{
					    guiTexture.texture = SelecterBtnImage;
						btn_typeBegin = guiTexture.name;
					}
				} 
				else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) 
				{
					if (guiTexture.HitTest (touch.position)) 
					{        
						guiTexture.texture = SelecterBtnImage;
						// This runs once per touch: btn_type holds the name until the touch ends.
						if (btn_type != guiTexture.name)
						{
							btn_type = guiTexture.name;
							StartCoroutine ("ButtonClic_Action");
						}
					} 
					else 
					{
						guiTexture.texture = normalBtnImage;
					}
				} 
				else if (touch.phase == TouchPhase.Ended) 
				{
					btn_type = System.String.Empty;
					if (guiTexture.HitTest (touch.position) && btn_typeBegin == guiTexture.name) 
					{
						guiTexture.texture = normalBtnImage;
                        audioSource.Play();
					}
				}
				else 
				{
					btn_typeBegin = System.String.Empty;
					btn_type = System.String.Empty;
				}
			}
		} 
		else 
		{
			guiTexture.texture = normalBtnImage;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void ButtonClic_Action()
	{
		if (btn_type == "Start_button") 
		{
			Application.LoadLevel ("level_selection");
		}
        else if (btn_type == "sucess_ok_btn")
        {
            int lvl = Application.loadedLevel;
            // Levels up to index 8 advance by one, so 8 loads 9, while 9 and above return to scene
            // 0; timeScale is reset to 1 either way.
            if (lvl <= 8)
            {
                lvl = lvl + 1;
                Time.timeScale = 1.0f;
                Application.LoadLevel(lvl);

            }

            else
            {
                
                Time.timeScale = 1.0f;
                Application.LoadLevel(0);
            }

        }

    

        else if (btn_type == "try again")
        {
            
            Application.LoadLevel(0);
        }
        else if(btn_type=="sdsfs")
        {
           
        }
        else if(btn_type=="sound_btn")
        {
            temp = normalBtnImage;
            normalBtnImage = SelecterBtnImage;
            SelecterBtnImage = temp;
            guiTexture.texture = normalBtnImage;
            // An unset key reads as an empty string and counts as sound on, so the first press
            // mutes.
            if (PlayerPrefs.GetString("sound") == "true" || PlayerPrefs.GetString("sound")==string.Empty)
            {
                PlayerPrefs.SetString("sound", "false");

                AudioListener.pause = true;
            }
            else if (PlayerPrefs.GetString("sound") == "false")
            {
                PlayerPrefs.SetString("sound", "true");
    
                AudioListener.pause = false;
                    
            }
        }
	}

	
}

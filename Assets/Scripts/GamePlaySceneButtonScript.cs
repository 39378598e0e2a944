/*
 * Handles clicks for several in-race buttons, each telling its action by its GameObject name.
 * Home, restart and continue load scenes, while pause and resume toggle Time.timeScale and the
 * pause panel. Jump pushes the car body. Start wires each button's click to GamePlayScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlaySceneButtonScript : MonoBehaviour
{
    private Button myButton;
    public GameObject pauseBtnOnly;
    public int force;
	// Use this for initialization
    public static float nextTime = 0;
	void Start ()
    {
        nextTime = Time.time;
       myButton=gameObject.GetComponent<Button> ();
        myButton.onClick.AddListener(() =>
       {
           GamePlayScene();
       }
        );
	}
	public void GamePlayScene()
    {
        if (gameObject.name == "home")
        {
            Application.LoadLevel("MainScene");
        }
        else if (gameObject.name == "restart")
            Application.LoadLevel(Application.loadedLevel);
        else if (gameObject.name == "pause")
        {
            pauseBtnOnly.SetActive(true);
            // A time scale of 0 freezes physics and scaled time until resume sets it back to 1.
            // Resume also hides its own parent object.
            Time.timeScale = 0;
        }
        else if (gameObject.name == "continueLevelComplete")
        {
            Application.LoadLevel("LevelSelectionScene");
        }
        else if (gameObject.name == "resume")
        {
            Time.timeScale = 1;
            gameObject.transform.parent.gameObject.SetActive(false);
        }
        else if (gameObject.name == "jump")
        {
            // The jump applies only while one of the wheel scripts reports contact.
            if ((carWheelDestroyScript.IsCollide || carFrontWheelDestroyScript.IsCollide))
            {
                GameObject carBody = GameObject.Find("CarBody");
                // Adds force along the body's local up direction (rotation z + 90 degrees) to the
                // current velocity; for example, at z = 0 it adds (0, force).
                carBody.rigidbody2D.velocity = new Vector2(force * Mathf.Cos(Mathf.Deg2Rad*(carBody.transform.eulerAngles.z + 90)) + carBody.rigidbody2D.velocity.x, (force * Mathf.Sin(Mathf.Deg2Rad*(carBody.transform.eulerAngles.z+90))) + carBody.rigidbody2D.velocity.y);
            }
        }
    }
}

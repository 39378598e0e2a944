/*
 * Sets up a race scene and starts the race when the traffic light reaches its last sprite. Start
 * shows the canvas and plays the ignition sound, which it removes after twice the clip length. It
 * then counts "coin"-tagged objects into the static TotalCoins and places the car 6 units left of
 * and 4 below this object. Update checks this object's sprite every frame; at "Trafficsignal-5" it
 * records StartTime and sets the static IsStart.
 */
using UnityEngine;
using UnityEngine.UI;
public class AddCar : MonoBehaviour
{
    public bool IsTest = false;

    public static int LEVEL_COMP_PRIZE = 200;
    public static float TimeDeley       = 2.778638f;
    public int      PrizeMoney          = 200;
    public float            time=0;
    public static bool      IsStart;
    public static float   winningTime = 0;

    
    private SpriteRenderer spRender;    
    public static float StartTime;
    
	// Use this for initialization
	void Start ()
	{

        canvas.SetActive(true);
        GameObject startSound = Instantiate(Resources.Load("sound/StartSound")) as GameObject;
        AudioClip clip = Resources.Load<AudioClip>("sound/1) Start ignition");
        Destroy(startSound, clip.length * 2f);

        posx = -6f;
        posy = -4f;

        TotalCoins = GameObject.FindGameObjectsWithTag("coin").Length;

        IsStart = false;
        winningTime = time;
        Time.timeScale = 1;
        if (IsTest == false)
        {                    
            // The saved SelectiveCar index is zero-based, so index 0 loads the prefab "car/1".
            GameObject carBody = Instantiate(Resources.Load("car/" + (PlayerPrefs.GetInt("SelectiveCar") + 1))) as GameObject;
            carBody.transform.position = new Vector3(transform.position.x + posx, transform.position.y + posy, transform.position.z);
            // Test mode finds the car by exactly this name instead of spawning one.
            carBody.name = "CarBody";
        }
        else
        {
            GameObject carBody = GameObject.Find("CarBody");
            
            carBody.transform.position = new Vector3(transform.position.x + posx, transform.position.y + posy, transform.position.z);
        }
        spRender = this.GetComponent<SpriteRenderer>();
        Instantiate(Resources.Load("sound/sound"));
	}
	// Update is called once per frame
	void Update ()
	{
        if (spRender.sprite.name == "Trafficsignal-5")
        {
            StartTime = Time.time;
            IsStart = true;            
            // Removes only this component, so the sprite check stops once the race has started.
            Destroy(this);
        }
	}

    void OnApplicationPause(bool pauseState)
    {
        if (PlayerPrefs.GetString("sound") == "off")
        {
            AudioListener.pause = true;
        }
    }
    public  static int TotalCoins = 0;
    private float posx = 0;
    private float posy = 0;

    public GameObject canvas;
}

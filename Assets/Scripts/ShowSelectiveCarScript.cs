/*
 * Runs one car's shop button. Start sets up a quiet audio source, turns on the panel of the stored
 * selected car, writes the price into the first child of the first child, and removes that price
 * child if the car is already unlocked. A press selects an unlocked car, buys a locked one when
 * the saved dollars allow, or plays the failure sound. Buttons share the PlayerPrefs keys
 * SelectiveCar, UnlockCar and dollar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSelectiveCarScript : MonoBehaviour {
	public int car,carPrice;
	private Button myButton;
	private AudioSource audio;
	public GameObject[] panalArrey;
	// Use this for initialization
	void Start () {
		audio =	this.gameObject.AddComponent<AudioSource>();
		audio.clip = Resources.Load<AudioClip> ("sound/5) select unsucess or locked itom");
		audio.playOnAwake = false;
		audio.loop = false;
		audio.volume = 0.2f;
		panalArrey [PlayerPrefs.GetInt ("SelectiveCar")].SetActive (true);
		transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Text> ().text = "$"+carPrice;
		// A car counts as unlocked when its number appears anywhere in the UnlockCar string.
		if (PlayerPrefs.GetString ("UnlockCar").Contains (car.ToString ())) {
			Destroy (transform.GetChild (0).gameObject);

		}
		myButton = this.gameObject.GetComponent<Button> ();
		myButton.onClick.AddListener (() => {
			ButtonPress ();

		}); 
	}

	public void ButtonPress(){
		// Read before SelectiveCar changes, so the old panel can still be turned off.
		int pastCar=	PlayerPrefs.GetInt("SelectiveCar");
		if (PlayerPrefs.GetString ("UnlockCar").Contains (car.ToString ())) {
			PlayerPrefs.SetInt ("SelectiveCar", car);
			audio.clip = Resources.Load<AudioClip> ("sound/8) Button");
			panalArrey [pastCar].SetActive (false);
			panalArrey [PlayerPrefs.GetInt ("SelectiveCar")].SetActive (true);
			audio.Play ();
		} else {
			
			// Needs strictly more dollars than the price: 500 against a price of 500 fails.
			if (PlayerPrefs.GetInt ("dollar") > carPrice) {
				
				PlayerPrefs.SetInt ("dollar", PlayerPrefs.GetInt ("dollar") - carPrice);
				Destroy (transform.GetChild (0).gameObject);
				PlayerPrefs.SetString ("UnlockCar", PlayerPrefs.GetString ("UnlockCar") + car);
				PlayerPrefs.SetInt ("SelectiveCar", car);
				panalArrey [pastCar].SetActive (false);
				panalArrey [PlayerPrefs.GetInt ("SelectiveCar")].SetActive (true);
				audio.clip = Resources.Load<AudioClip> ("sound/6) select sucess or unlocked itom");
				audio.Play ();
			} else {
				audio.clip = Resources.Load<AudioClip> ("sound/5) select unsucess or locked itom");
				audio.Play ();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Keeps the screen awake and writes fixed UnlockCar and currentLevel values to PlayerPrefs. It
 * then flips an Image through the sp sprites every half second after a one-second wait, wrapping
 * back at the end.
 */
using UnityEngine;
using UnityEngine.UI;
public class animation : MonoBehaviour 
{

	public Sprite[] sp;
	float time;
	int index;
	// Use this for initialization
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		time=Time.time+1;

        PlayerPrefs.SetString("UnlockCar", "012345678");
        PlayerPrefs.SetInt("currentLevel", 15);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(time<Time.time)
		{
			index++;
			if(index==sp.Length)
				index=0;
		
		time=Time.time+.5f;
		
		gameObject.GetComponent<UnityEngine.UI.Image>().sprite=sp[index];
		
		}
	
	}
}

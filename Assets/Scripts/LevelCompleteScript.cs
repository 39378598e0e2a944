/*
 * Acts as the finish-line trigger for the player's CarBody. On entry it records the finishing
 * position and loops the completion sound. After one second it shows the completion panel and, on
 * Android, an interstitial ad. The static postion is reset in Start and read by the panel's text
 * scripts, which start only once ShowLevelComplete activates the panel.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteScript : MonoBehaviour
{
    public GameObject LevelComplete;
    public static int postion = 0;
    AudioSource audio;
	// Use this for initialization
	void Start ()
    {
        postion = 0;
        audio = gameObject.AddComponent<AudioSource>();
        // The clip is loaded from Resources, so it must exist at this path under a Resources
        // folder.
        audio.clip = Resources.Load<AudioClip>("sound/7) Levell complete");
        audio.playOnAwake = false;
        audio.loop = true;
        audio.volume = 0.2f;
        if (Application.platform == RuntimePlatform.Android)
        {
            interstitial = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
        }
    }
    private AdmobVNTIS_Interstitial interstitial;
    private bool isFirstTime=true;
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name == "CarBody")
        {
            // Only the first entry records the position, taken from postionScript on positionText.
            if (isFirstTime)
            {
                postion = GameObject.Find("positionText").GetComponent<postionScript>().positon;
            }
            StartCoroutine("ShowLevelComplete");
            audio.Play();
        }
    }
    IEnumerator ShowLevelComplete()
    {
        // isFirstTime ensures repeated trigger entries show the panel and ad only once.
        if (isFirstTime)
        {
            isFirstTime = false;
            yield return new WaitForSeconds(1f);
            LevelComplete.SetActive(true);
            if (Application.platform == RuntimePlatform.Android)
            {
                interstitial.showInterstitial();
            }
        }
    }

}

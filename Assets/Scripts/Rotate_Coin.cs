/*
 * Spins a coin about its Y axis five degrees a frame. On the first trigger contact with the object
 * named CarBody, it plays the coin clip, hides the sprite, retags itself "gap" and adds 90 to the
 * stored "dollar" total.
 */
using UnityEngine;

public class Rotate_Coin : MonoBehaviour {

    private AudioSource audio;
    bool Isfirst = true;

    // Use this for initialization
    void Start () {
        gameObject.tag = "coin";
        audio = gameObject.AddComponent<AudioSource>();
        audio.clip = Resources.Load<AudioClip>("sound/9) coins");
        audio.playOnAwake = false;
        audio.loop = false;
        audio.volume = 1.0f;
    }
	
	// Update is called once per frame
	void Update () {
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 5, 0);
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "CarBody" && Isfirst)
        {
            Isfirst = false;
            audio.Play();
            gameObject.tag = "gap";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            // Destruction waits for the clip's length so the sound can finish, and Isfirst blocks
            // a second payout meanwhile.
            Destroy(gameObject, audio.clip.length);        
            PlayerPrefs.SetInt("dollar", PlayerPrefs.GetInt("dollar") + 90);
        }

    }
}

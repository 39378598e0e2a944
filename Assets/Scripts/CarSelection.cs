/*
 * Shows the sprite of the car index saved in SelectiveCar. It refreshes every frame so it follows
 * changes made by ChangeCar.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
    public Sprite[] sp;
    private Image img;
	void Start ()
    {
        img = GetComponent<Image>();
        // The saved index must be within sp.
        img.sprite = sp[PlayerPrefs.GetInt("SelectiveCar")];
    }
    void Update()
    {
        img.sprite = sp[PlayerPrefs.GetInt("SelectiveCar")];
    }
}

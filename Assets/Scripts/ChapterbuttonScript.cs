/*
 * Connects the Button on this GameObject to ButtonPress in Start, so each click calls that method.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChapterbuttonScript : MonoBehaviour
{
    private Button myButton;
	// Use this for initialization
	void Start () {
        myButton = gameObject.GetComponent<Button>();

        myButton.onClick.AddListener(() =>
        {
            ButtonPress();
        }
        );
	}
    public void ButtonPress()
    {
        
    }
	// Update is called once per frame
	void Update () {
	
	}
}

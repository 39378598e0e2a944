/*
 * Scales the Text font size with screen height, treating fontSize as the size at 478 pixels; for
 * example, 30 at 956 pixels gives 60.
 */
using UnityEngine;
using UnityEngine.UI;
public class SetFontSizeScirpt : MonoBehaviour
{
    private Text txt;
    public int fontSize=30;
	// Use this for initialization
	void Start ()
    {
        txt = GetComponent<Text>();
        txt.fontSize = fontSize*Screen.height / 478;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Integer division truncates, and repeating this every frame lets the size follow screen
        // resizes.
        txt.fontSize = fontSize * Screen.height / 478;
	}
}

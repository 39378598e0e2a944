using UnityEngine;
using UnityEngine.UI;

public class turboText : MonoBehaviour {

Text txt;
// Use this for initialization
	void Start () {
	txt = GetComponent<UnityEngine.UI.Text>();
	}
	
	// Update is called once per frame
	void Update () {
	txt.text ="X"+CarRotationScript.turbo;
	}
}

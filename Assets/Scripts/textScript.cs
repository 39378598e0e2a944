using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class textScript : MonoBehaviour {


Text txt;
// Use this for initialization
	void Start () {
	txt = GetComponent<UnityEngine.UI.Text>();
	}
	
	// Update is called once per frame
	void Update () {
	if (Advertisement.isReady()) 
			{
				txt.text ="Ready";
			}
			else
			{
				txt.text ="Loading ......";
			}
	}
}

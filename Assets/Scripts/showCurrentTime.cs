using UnityEngine;
using UnityEngine.UI;

public class showCurrentTime : MonoBehaviour {

	// Use this for initialization
	Text txt;
	
	float time;
	void Start () 
	{
		txt = gameObject.GetComponent<Text>();
		
		time = Time.time;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		txt.text = (Time.time - time).ToString("F2");
		
	}
}

using UnityEngine;

public class turboControlScript : MonoBehaviour {
public float a;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(gameObject.name == "red")
		{
		transform.localScale = new Vector3(CarRotationScript.currentTubo,1,1);
		a = CarRotationScript.currentTubo;
		}
		if(gameObject.name == "yellow")
		{
		transform.localScale = new Vector3((CarRotationScript.fullRotations/5f),1,1);
		}
	}
}

using UnityEngine;

public class changePostionDummy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x+.2f,transform.position.y,transform.position.z);
	}
}

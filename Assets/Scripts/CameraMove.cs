/*
 * Keeps the camera 10 units right of the followed object, at the object's height.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	public GameObject positionObj;
	public int x;
	void Start () {
	
	}

	void Update () {
		this.transform.position = new Vector3 (positionObj.transform.position.x + 10, positionObj.transform.position.y, this.transform.position.z);
	}
}

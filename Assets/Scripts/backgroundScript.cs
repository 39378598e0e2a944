/*
 * Scrolls a background against the car, moving it left by a hundredth of CarBody's horizontal
 * velocity each frame. Once it trails its parent by more than 159.503 units, it jumps that far
 * ahead of the parent.
 */
using UnityEngine;

public class backgroundScript : MonoBehaviour 
{
	float z,y;
	// Use this for initialization
	void Start () 
	{
		y=transform.position.y;
		z=transform.position.z;
		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = new Vector3 (transform.position.x - GameObject.Find ("CarBody").rigidbody2D.velocity.x / 100, transform.position.y, transform.position.z);

        if (transform.parent.position.x - transform.position.x > 159.503f)
        {
            transform.position = new Vector3(transform.parent.position.x + 159.503f, transform.position.y, transform.position.z);
        }
	}
	
}

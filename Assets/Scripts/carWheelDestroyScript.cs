/*
 * Sets a static flag to true while this body touches a collider tagged "road", and to false when
 * it leaves one. carMove reads the flag to tell whether a wheel is on the road.
 */
using UnityEngine;

public class carWheelDestroyScript : MonoBehaviour {

	public static bool IsCollide=false;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
		{
		IsCollide=true;
		}
	}
	void OnCollisionStay2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
		{
		IsCollide=true;
		}
	}
	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
		{
		IsCollide=false;
		}
	}
}

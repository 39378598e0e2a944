/*
 * Sets the shared static IsCollide true while touching a road-tagged collider and false on leaving
 * it. carDestroyScript allows its stall reset only while this is false.
 */
using UnityEngine;

public class carFrontWheelDestroyScript : MonoBehaviour 
{
	public static bool IsCollide=false;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
			IsCollide=true;
		
	}
	
	
	void OnCollisionStay2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
			IsCollide=true;
		
		
	}
	
	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
			IsCollide=false;
		
		
	}
}

/*
 * Resets the car body to its last checkpoint: postion starts at the Trafficsignal object and moves
 * to each save_point trigger the car enters. Touching a gap waits three seconds and then restores
 * position and clears rotation and velocity. Resting on the road almost still, while neither wheel
 * flag reports road contact, restores position and rotation after a short timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class carDestroyScript : MonoBehaviour 
{
	
	bool isFirstTimeGap=true;
	bool IsTimeStart;
	public static bool IsCollideWithGap;

	float time;
	public Vector3 postion;

	// Use this for initialization
	void Start () 
	{
		postion=GameObject.Find ("Trafficsignal").transform.position;            
	}
    public static bool IsBodyColliderWithRoad = false;
	// Update is called once per frame
	void Update () 
	{
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
		{
			if(rigidbody2D.velocity.magnitude<0.5f)
				if(rigidbody2D.velocity.magnitude>-0.5f)
				if(!carWheelDestroyScript.IsCollide)
				if(!carFrontWheelDestroyScript.IsCollide)
				{
					// time is shared with OnCollisionStay2D. A fresh road contact arms it for 0.2
					// seconds and sets IsTimeStart, so Stay does not re-arm and resets 0.2 seconds
					// later, while contact that only later turns still waits 1.2 seconds.
					if(Time.time>time&&!IsTimeStart)
					{
						IsTimeStart=true;
                        time = Time.time + 0.2f;
					}
                    if (IsTimeStart && time < Time.time)
                    {
                        Debug.Log(rigidbody2D.velocity.magnitude + " ");
                    }
				}
		}
		    if(coll.gameObject.tag=="gap")
            {
                IsCollideWithGap = true;
                StartCoroutine("ResetAfterGap");
            }
		
	}
	
	
	
	
	void OnCollisionStay2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
		{
			if(rigidbody2D.velocity.magnitude<0.5f)
				if(rigidbody2D.velocity.magnitude>-0.5f)
				if(!carWheelDestroyScript.IsCollide)
				if(!carFrontWheelDestroyScript.IsCollide)
				{
					if(Time.time>time&&!IsTimeStart)
					{
						IsTimeStart=true;
					time=Time.time+1.2f;
					}
                    if (IsTimeStart && time < Time.time )
                    {
						transform.eulerAngles=new Vector3(0,0,0);
						transform.position=postion;
					}

                    if (coll.gameObject.tag == "road")
                    {

                        IsBodyColliderWithRoad = true;
                        
                    }
			}
		}
		
		
		
		
		
		if(coll.gameObject.tag=="gap")
			{
                IsCollideWithGap = true;
                
		}
	}
	
	/// <summary>
	/// Leaving the road disarms the timer, so the next stall starts a new countdown.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="road")
		{
			IsTimeStart=false;
            IsBodyColliderWithRoad = false;

		}	
		if(coll.gameObject.tag=="gap")
			{
			IsCollideWithGap=false;
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag=="save_point")
			{
			postion=new Vector3(coll.transform.position.x,coll.transform.position.y,0);
		}
	}
	IEnumerator ResetAfterGap() {
		// isFirstTimeGap lets only one reset wait at a time, so repeated gap contacts during the
		// three seconds add none.
		if(isFirstTimeGap)
		{
			isFirstTimeGap=false;
			yield return new WaitForSeconds(3);
			isFirstTimeGap=true;
			transform.eulerAngles=new Vector3(0,0,0);
			rigidbody2D.velocity=Vector3.zero;
			transform.position=postion;
			
		}
				
			}
}

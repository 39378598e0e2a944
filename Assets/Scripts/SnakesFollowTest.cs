/*
 * Spawns two cubes at startup. Each frame it slides one to the right at 200 units per second while
 * the other trails it through SmoothDamp, and the main camera follows the leading cube's x
 * position.
 */
using UnityEngine;

public class SnakesFollowTest : MonoBehaviour 
{
	Transform targetTransform;
	Transform followerTransform;
	Transform camTransform;

	Vector3 followerVelocity;
	
	void Start()
	{
		camTransform = Camera.main.transform;

		targetTransform = GameObject.CreatePrimitive(PrimitiveType.Cube).transform;
		followerTransform = GameObject.CreatePrimitive(PrimitiveType.Cube).transform;

		targetTransform.name = "target";
		followerTransform.name = "follower";


		


	}

	void Update ()
	{
		
		targetTransform.position += Vector3.right * Time.deltaTime * 200f;

		// followerVelocity is passed by ref so SmoothDamp can carry it from frame to frame and
		// ease out. The 0.05 second smooth time keeps the lag short.
		followerTransform.position = Vector3.SmoothDamp(followerTransform.position, targetTransform.position, ref followerVelocity, 0.05f);
	
		camTransform.position = new Vector3(targetTransform.position.x, camTransform.position.y,camTransform.position.z);
		
	}
}

/*
 * Moves the camera in LateUpdate to keep the target at 20% from the left and at mid-height of the
 * viewport, using CarBody when no target is set. It damps the move over 0.12 seconds and zooms out
 * as the target speeds up.
 */
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    public float x,y,z;
    public float s = 1.0f;

	// private
    Transform pastTargetPosition;
	
	// current velocity. Don't change at runtime
    Vector3 velocity = Vector3.zero;
	Camera camra;
	
    void Start()
    {
        // Start slows time to 0.3, but LateUpdate sets 0.9 every frame, so play runs at 0.9 after
        // the first frame.
        Time.timeScale = 0.3f;
        camra = GetComponent<Camera>();
        if (target == null && GameObject.Find("CarBody"))
            target = GameObject.Find("CarBody").transform;
    }
    void LateUpdate()
    {
        if (target == null && GameObject.Find("CarBody"))
            target = GameObject.Find("CarBody").transform;
        else if (target != null)
        {
            Vector3 viewportPosition = camera.WorldToViewportPoint(target.position);
            Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.2f, 0.5f, viewportPosition.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, 0.12f);
            // Size grows with speed, e.g. 24 units per second gives 10 + 24/12 = 12.
            camra.orthographicSize = 10 + (target.gameObject.rigidbody2D.velocity.magnitude/12);
            
        }

        Time.timeScale = 0.9f;
    }

    Vector3 SuperSmoothLerp(Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float time, float speed)
    {
        Vector3 f = pastPosition - pastTargetPosition + (targetPosition - pastTargetPosition) / (speed * time);
        return targetPosition - (targetPosition - pastTargetPosition)/(speed * time) + f * Mathf.Exp(-speed * time);
    }

}

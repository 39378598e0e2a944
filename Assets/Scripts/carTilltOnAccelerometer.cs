/*
 * Steers the car body's spin each frame, from keyboard input in the Windows editor or from device
 * tilt on Android. It does this by changing angular drag and adding torque. The steering value
 * from either source then passes through one clamp step that keeps angular velocity within ±700.
 * Touching the flag trigger removes this script and carDestroyScript, ending control at the
 * finish.
 */
using UnityEngine;

public class carTilltOnAccelerometer : MonoBehaviour
{
    public GUIText accText;

    private bool IsCartitleLeft;

    private bool IsCartitleRight;
	public float AngularDrag=0.1f;

    private float acceleration;




    public float rotation;

    public int dollar;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update ()
    {       
        // rotation is a public mirror of the current angular velocity.
        rotation = rigidbody2D.angularVelocity;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // In the editor, holding right (axis 1) while spinning counterclockwise raises drag by
            // 20 and adds clockwise torque. Holding left while spinning clockwise raises drag
            // only. Every other case uses normal drag with clockwise torque.
            if (rigidbody2D.angularVelocity > 1 && Input.GetAxis("Horizontal")==1)
            {
                rigidbody2D.angularDrag = AngularDrag + 20;
                rigidbody2D.AddTorque(-7000);
            }
            else if (rigidbody2D.angularVelocity < -1 && Input.GetAxis("Horizontal")==-1)
            {
                rigidbody2D.angularDrag = AngularDrag +20;
            }
            else
            {
                rigidbody2D.angularDrag = AngularDrag;
                rigidbody2D.AddTorque(-7000);
            }
            acceleration = Input.GetAxis("Horizontal");
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // Android follows the same pattern with a 0.1 dead zone on Input.acceleration.x,
            // setting drag directly to 20 or 0.1 instead of deriving it from AngularDrag.
            if (rigidbody2D.angularVelocity > 1)
            {
                if (Input.acceleration.x > 0.1f)
                {
                    rigidbody2D.AddTorque(-7000);
                    rigidbody2D.angularDrag = 20;
                }
                else
                {
                    rigidbody2D.AddTorque(-7000);
                    rigidbody2D.angularDrag = 0.1f;
                }
            }
            else if (rigidbody2D.angularVelocity < -1)
            {
                if (Input.acceleration.x<-0.1f)
                {
                    rigidbody2D.angularDrag = 20;
                }
                else
                {
                    rigidbody2D.AddTorque(-7000);
                    rigidbody2D.angularDrag = 0.1f;
                }
            }
            else
            {
                rigidbody2D.AddTorque(-7000);
                rigidbody2D.angularDrag = 0.1f;
            }
            acceleration = Input.acceleration.x;
        }
        // The clamp test uses the same change, acceleration * 180, that is applied. For example,
        // with velocity 100 and input 1, velocity becomes 100 - 180 = -80.
        if (rigidbody2D.angularVelocity - acceleration * 180 > 700)
        {
            rigidbody2D.angularVelocity = 700;
        }
        else if (rigidbody2D.angularVelocity - acceleration * 180 < -700)
        {
            rigidbody2D.angularVelocity = -700;
        }
        else
        {
            rigidbody2D.angularVelocity = rigidbody2D.angularVelocity - acceleration * 180;
        }
       
    }
	 void OnTriggerEnter2D(Collider2D col)
    {
		// At the flag both scripts are removed, so steering stops after this frame.
		if (col.gameObject.name == "flag") {
						Destroy(gameObject.GetComponent<carDestroyScript>());
						Destroy (this);
				}
		
	}
    void OnCollisionEnter2D(Collision2D col)
    {
    }
}

/*
 * Acts as the on-screen pedal: while a touch rests or moves over its GUITexture, it drives the
 * first two WheelJoint2D motors on CarBody, and sliding off or lifting the touch switches them
 * off. CarBody must carry at least two wheel joints.
 */
using UnityEngine;

public class raceScript : MonoBehaviour 
{
	bool isFirstTime=true;
	string btn_type;
	WheelJoint2D[] wheelJoints;
	Rigidbody2D carBody;	
	public float calculateTireRotation;	
	float motorSpeedAfterTime;
	float currentRotaton;
	float currentTime ;
	bool IsFirstTimeOnMouseOver=true;
	int pedalFinger=-1;
	public float wheelMotorSpeed=-1000;
	public Texture2D normalBtnImage;
	public Texture2D SelecterBtnImage; 
	
	void Start () 
	{			
		wheelJoints = GameObject.Find ("CarBody").GetComponents<WheelJoint2D> ();			    
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount > 0) 
		{
			foreach (Touch touch in Input.touches) 
			{
				if (touch.phase == TouchPhase.Began) 
				{
					if (guiTexture.HitTest (touch.position)) 
					{
						guiTexture.texture = SelecterBtnImage;
					}
				} 
				else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) 
				{
					if (guiTexture.HitTest (touch.position)) {
						guiTexture.texture = SelecterBtnImage;
						pedalFinger = touch.fingerId;
                        Race();
					} 
					else if (touch.fingerId == pedalFinger)
					{
						guiTexture.texture = normalBtnImage;
						End ();
					}
				} 
				else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == pedalFinger) 
				{
					End();
				}			
				else 
				{
					btn_type = System.String.Empty;
				}
			}
		} 
		else 
		{
			guiTexture.texture = normalBtnImage;
		}		
	}
	
	void Race()
	{
		wheelJoints[0].useMotor=true;
				// JointMotor2D is a struct, so it is copied, changed and assigned back for the
				// joint to see the new speed.
				JointMotor2D motor0=wheelJoints[0].motor;
				motor0.motorSpeed=wheelMotorSpeed;
												
				wheelJoints[0].motor= motor0;
			
		 	
				
		
			
				wheelJoints[1].useMotor=true;
				JointMotor2D motor1=wheelJoints[1].motor;
				motor1.motorSpeed=wheelMotorSpeed;
												
				wheelJoints[1].motor= motor1;
		 
				// Each held frame pushes the speed 500 further negative. End resets it to 0, so a
				// later press runs 0, -500, -1000, and only the first press starts from -1000.
				wheelMotorSpeed=wheelMotorSpeed-500;
		
	}
	
	void End()
	{
					wheelJoints[0].useMotor=false;
				
					wheelJoints[1].useMotor=false;
					wheelMotorSpeed=0;
	}
	
}

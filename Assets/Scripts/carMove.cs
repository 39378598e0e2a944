/*
 * Drives a 2D car from on-screen buttons, or from the vertical keyboard axis in the Windows
 * editor. Pointer events on objects named "race" or "break" set two static flags that every
 * instance's Update reads. Update first finds the CarBody rigidbody and its wheel joints. Once
 * AddCar.IsStart is true, it calls Race, Break or NoButtonPress each frame. Those methods ramp the
 * wheel motors, push velocity along the body's heading, spend turbo held in CarRotationScript,
 * swap turbo visuals and change the looping engine clip, which is reloaded only when CurrentAudio
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class carMove : MonoBehaviour, IPointerEnterHandler, 
							IPointerExitHandler, 
							IPointerClickHandler, 
						   IPointerDownHandler, 
							IPointerUpHandler ,ISelectHandler
{
	/// <summary>
	/// Static, so the button instance that sets it and the instance that drives the car share one
	/// value.
	/// </summary>
	public static bool IsRace=false;
	public static bool Isbreak = false;
	bool isFirstTime=true;
	Button myButton;
	bool IsFirstTimeOnMouseOver = true;
	string btn_type = string.Empty;
	//----for tire rotation
	GameObject BackWheelObj;
	/// <summary>
	/// Filled from CarBody's WheelJoint2D components. Indexes 0 and 1 are used throughout, so
	/// CarBody needs at least two joints.
	/// </summary>
	WheelJoint2D[] wheelJoints;
	/// <summary>
	/// Ramped once per driving frame: Race subtracts 500, Break adds 500, and NoButtonPress and
	/// OnMouseExit reset it to 0. For example, three Race frames starting from 0 give motor speeds
	/// 0, -500 and -1000.
	/// </summary>
	public float wheelMotorSpeed = -1000f;
	public  int speed;
	public float velocity;
	Rigidbody2D carBody;
	/// <summary>
	/// Change in the back wheel's z Euler angle over one sample window, in degrees.
	/// </summary>
	public float calculateTireRotation;
	float currentRotaton;
	float currentTime;
	//----for music
	AudioSource audio;
	/// <summary>
	/// Key of the clip now loaded. Each method compares against it before loading, so a clip is not
	/// restarted every frame.
	/// </summary>
	string CurrentAudio=string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		// Requires a Button component on this same object.
		myButton = gameObject.GetComponent<Button>();
		
		// Set Button OnClick to ButtonPress Event
		
		myButton.onClick.AddListener(() => {  ButtonPress(); });
		audio = gameObject.AddComponent<AudioSource>();
		if(CurrentAudio!="1) Start ignition")
		{
		audio.clip = Resources.Load<AudioClip>("sound/1) Start ignition");
		audio.playOnAwake = true;
		audio.Play();
		audio.loop=true;
		audio.volume=.4f;
		CurrentAudio="1) Start ignition";
		}
		// CarBody may not exist yet at Start, so Update repeats this lookup until it is found.
		if(GameObject.Find("CarBody"))
		{
			
			carBody = GameObject.Find("CarBody").GetComponent<Rigidbody2D>();
			BackWheelObj = carBody.transform.Find ("backWheel").gameObject;
			wheelJoints = carBody.GetComponents<WheelJoint2D>();
		}
	}
	
	#region  IPointerHandlers
	public void OnUpdateSelected (PointerEventData eventData){

		Debug.Log ("OnUpdateSelected ");
	}
	public void OnPointerEnter(PointerEventData eventData) 
	{
		Debug.Log ("Pointer Enter");
		if(gameObject.name=="race")
		{
			IsRace=true;
			
		}
		else if(gameObject.name=="break")
		{
			Isbreak=true;
		}
	}

	public void OnPointerExit(PointerEventData eventData) 
	{
		Debug.Log ("Pointer Exit");
		// Sends a pointer-enter event back to this object before the flags below are cleared, so
		// the exit still leaves the flag false.
		ExecuteEvents.Execute<IPointerEnterHandler>(gameObject, eventData, ExecuteEvents.pointerEnterHandler);
		if(gameObject.name=="race")
		{
			IsRace=false;

		}
		else if(gameObject.name=="break")
		{
			Isbreak=false;
		}
	}

	public void OnPointerClick(PointerEventData eventData) 
	{
		Debug.Log ("Pointer Click");
	}

	
	/// <summary>
	/// Releasing the pointer clears the flag for this button, so driving happens while the button
	/// is held.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData) 
	{
		Debug.Log ("Pointer Up");
		if(gameObject.name=="race")
		{
			IsRace=false;
		}
		else if(gameObject.name=="break")
		{
			Isbreak=false;
		}
	}
	
	public void OnPointerDown(PointerEventData eventData) 
	{
		Debug.Log ("Pointer Down");
	}
	
	public void OnSelect(BaseEventData eventData) 
	{
		Debug.Log ("Select");
	}
	#endregion
	
	
	/// <summary>
	/// Registered as the onClick listener in Start, and it sets the same flag as pointer enter.
	/// </summary>
	void ButtonPress()
	{
	
		if(gameObject.name=="race")
		{
			IsRace=true;
			
		}
		else if(gameObject.name=="break")
		{
			Isbreak=true;
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
		// The frame that finds the car does no driving. Driving starts on the next frame that has
		// the car and has AddCar.IsStart set.
		if(carBody == null && GameObject.Find("CarBody"))
		{
			carBody = GameObject.Find("CarBody").GetComponent<Rigidbody2D>();
			BackWheelObj = carBody.transform.Find ("backWheel").gameObject;
			wheelJoints = carBody.GetComponents<WheelJoint2D>();
		}
		else if(AddCar.IsStart==true)
		{
			//-------Velocity calucated--------
			velocity = carBody.rigidbody2D.velocity.magnitude;
			
			//------Calcuate Tire rotation---------
			if(isFirstTime == true)
			{
				// Starts a sample by remembering the back wheel's angle and the time.
				isFirstTime = false;
				currentRotaton = BackWheelObj.transform.eulerAngles.z;
				currentTime = Time.time;
				
			}
			// Once more than 0.001 s has passed, the angle difference is stored and the next frame
			// starts a new sample. For example, an angle of 30 at the start and 20 at the end
			// stores -10. Euler angles wrap at 360, so going from 5 to 355 stores 350.
			if(Time.time > currentTime + 0.001f)
			{
				isFirstTime = true;
				calculateTireRotation = BackWheelObj.transform.eulerAngles.z - currentRotaton;
			}
			
			//-------for editor- keyboard input---------
			if(Application.platform== RuntimePlatform.WindowsEditor)
			{
				// Only an axis value of exactly 1 or -1 races or brakes. Values in between call
				// none of Race, Break or NoButtonPress.
				if(Input.GetAxis("Vertical")!=0)
				{
					if(Input.GetAxis("Vertical")==1)
					{
						Race();
					}
					else if(Input.GetAxis("Vertical") == -1)
					{
						Break();
					}
				}
				else
				{
					NoButtonPress();
				}
			}
			
			//-----------for on-screen buttons-----------
			else
			{
				// If both flags are set, Race wins.
				if(IsRace==true)
				{
					Race();
				}
				else if(Isbreak==true)
				{
					Break();
				}
				else if(IsRace==false && Isbreak ==false)
				{
					NoButtonPress();
				}
				
			}
				
		}
	}
	
	//----Car tire rotaion-----
	void OnMouseOver() 
	{
		// Reads the legacy guiTexture component's name to choose the action.
		btn_type = guiTexture.name;
		
		if(btn_type == "race")
		{
			
			wheelJoints[0].useMotor = true;
			JointMotor2D motor = wheelJoints[0].motor;
			motor.motorSpeed = wheelMotorSpeed ;
			wheelJoints[0].motor = motor;
			
			wheelJoints[1].useMotor = true;
			JointMotor2D motor1 = wheelJoints[1].motor;
			motor1.motorSpeed = wheelMotorSpeed ;
			wheelJoints[1].motor = motor1;
			wheelMotorSpeed = wheelMotorSpeed - 500;
		}
		if(btn_type == "backArrow")
		{
			wheelJoints[0].useMotor = true;
			JointMotor2D motor = wheelJoints[0].motor;
			motor.motorSpeed = wheelMotorSpeed ;
			wheelJoints[0].motor = motor;
			
			wheelJoints[1].useMotor = true;
			JointMotor2D motor1 = wheelJoints[1].motor;
			motor1.motorSpeed = wheelMotorSpeed ;
			wheelJoints[1].motor = motor1;
			// Holding backArrow raises the motor speed by 50 per frame, while race lowers it by
			// 500.
			wheelMotorSpeed = wheelMotorSpeed + 50;
		}
	}
	
	void OnMouseExit()
	{
		wheelJoints[0].useMotor = false;
		wheelJoints[1].useMotor = false;
		wheelMotorSpeed =0;
	}
	
	void Race()
	{
		
			
		
			// With both wheels on the road and speed under 40, this adds 2.2 units of velocity
			// along the body's facing. At z = 0 that is +2.2 on x, and at z = 90 it is +2.2 on y.
			if(carFrontWheelDestroyScript.IsCollide==true && carWheelDestroyScript.IsCollide==true)
			{
				if(carBody.rigidbody2D.velocity.magnitude<40)
				{
				carBody.rigidbody2D.velocity = new Vector2(2.2f*Mathf.Cos(Mathf.Deg2Rad*carBody.transform.eulerAngles.z)+carBody.rigidbody2D.velocity.x,2.2f*Mathf.Sin(Mathf.Deg2Rad*carBody.transform.eulerAngles.z)+carBody.rigidbody2D.velocity.y);
				}
			}
			// Turbo needs only one wheel on the road and charge left. Each frame it spends 0.004
			// and adds 1.2 along the heading, so a full charge of 1 lasts 250 frames.
			if((carFrontWheelDestroyScript.IsCollide==true || carWheelDestroyScript.IsCollide==true) && CarRotationScript.currentTubo>0)
			{
				CarRotationScript.currentTubo=CarRotationScript.currentTubo-.004f;
				carBody.rigidbody2D.velocity = new Vector2(1.2f*Mathf.Cos(Mathf.Deg2Rad*carBody.transform.eulerAngles.z)+carBody.rigidbody2D.velocity.x,1.2f*Mathf.Sin(Mathf.Deg2Rad*carBody.transform.eulerAngles.z)+carBody.rigidbody2D.velocity.y);
				// While turbo runs, children 2 and 3 are shown and the body sprite is hidden. The
				// later branches undo the same swap.
				if(carBody.transform.GetChild(2).gameObject.activeSelf==false)
					{
					
						carBody.transform.GetChild(2).gameObject.SetActive(true);
						carBody.transform.GetChild(3).gameObject.SetActive(true);
						carBody.GetComponent<SpriteRenderer>().enabled=false;
					}
				if(CurrentAudio!="4")
				{
				audio.clip = Resources.Load<AudioClip>("sound/race");
				audio.Play();
				CurrentAudio="4";
				audio.loop=true;
				}
			}
			else if ((CarRotationScript.currentTubo<0 || CarRotationScript.currentTubo==0) && CarRotationScript.turbo>0)
			{
				// When the current charge is used up and stored turbos remain, one turbo is spent
				// to refill the charge to 1.
				CarRotationScript.currentTubo=1;
				CarRotationScript.turbo--;
			}
			else if(CarRotationScript.currentTubo<0 && CarRotationScript.turbo==0)
			{
				if(carBody.transform.GetChild(2).gameObject.activeSelf==true)
				{
					carBody.transform.GetChild(2).gameObject.SetActive(false);
					carBody.transform.GetChild(3).gameObject.SetActive(false);
					carBody.GetComponent<SpriteRenderer>().enabled=true;
				}
				// Switches back to the normal clip only if the turbo clip was the one playing.
				if(CurrentAudio!="2" && CurrentAudio=="4")
				{
				audio.clip = Resources.Load<AudioClip>("sound/speednormal");
				audio.Play();
				CurrentAudio="2";
				audio.loop=true;
				}
				
			}
			else
			{
				if(CurrentAudio!="2")
				{
				audio.clip = Resources.Load<AudioClip>("sound/speednormal");
				audio.Play();
				CurrentAudio="2";
				audio.loop=true;
				}
			}
		// The turbo visuals are also removed when both wheels are off the road or the charge is
		// exactly 0.
		if((carFrontWheelDestroyScript.IsCollide==false && carWheelDestroyScript.IsCollide==false) || CarRotationScript.currentTubo==0)
		{
			if(carBody.transform.GetChild(2).gameObject.activeSelf==true)
			{
				carBody.transform.GetChild(2).gameObject.SetActive(false);
				carBody.transform.GetChild(3).gameObject.SetActive(false);
				carBody.GetComponent<SpriteRenderer>().enabled=true;
			}

		}
		// Both joints get the current motor speed, and the speed then becomes 500 more negative
		// for the next frame.
		wheelJoints[0].useMotor = true;
		JointMotor2D motor = wheelJoints[0].motor;
		motor.motorSpeed = wheelMotorSpeed ;
		wheelJoints[0].motor = motor;
		
		wheelJoints[1].useMotor = true;
		JointMotor2D motor1 = wheelJoints[1].motor;
		motor1.motorSpeed = wheelMotorSpeed ;
		wheelJoints[1].motor = motor1;
		wheelMotorSpeed = wheelMotorSpeed - 500;
	}
	
	/// <summary>
	/// Ends the turbo visuals and ramps the motor speed up by 500 per frame. For example, starting
	/// from -1500 it runs -1500, -1000, -500, 0, then +500.
	/// </summary>
	void Break()
	{
		if(carBody.transform.GetChild(2).gameObject.activeSelf==true)
		{
			carBody.transform.GetChild(2).gameObject.SetActive(false);
			carBody.transform.GetChild(3).gameObject.SetActive(false);
			carBody.GetComponent<SpriteRenderer>().enabled=true;
		}
		wheelJoints[0].useMotor = true;
		JointMotor2D motor = wheelJoints[0].motor;
		motor.motorSpeed = wheelMotorSpeed ;
		wheelJoints[0].motor = motor;
		
		wheelJoints[1].useMotor = true;
		JointMotor2D motor1 = wheelJoints[1].motor;
		motor1.motorSpeed = wheelMotorSpeed ;
		wheelJoints[1].motor = motor1;
		wheelMotorSpeed = wheelMotorSpeed + 500;
				
	}
	
	/// <summary>
	/// Idle case: plays the standing engine clip once with looping off, frees both wheel motors and
	/// resets the ramp to 0.
	/// </summary>
	void NoButtonPress()
	{
		if(CurrentAudio!="3")
		{
		audio.clip = Resources.Load<AudioClip>("sound/4) Car Eingine - stand alon");
		audio.Play();
		audio.loop=false;
		CurrentAudio="3";
		}
		wheelJoints[0].useMotor = false;
		wheelJoints[1].useMotor = false;
		wheelMotorSpeed =0;
	}
}

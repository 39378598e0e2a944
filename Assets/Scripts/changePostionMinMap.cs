/*
 * Moves a minimap marker along a panel in step with the player car's progress down the track, and
 * places sibling markers for the enemy cars the same way. Start measures the panel from this
 * marker to end, and the track from the Trafficsignal object to the flag object. It also hides the
 * markers of inactive enemies. Update retries finding CarBody until it exists.
 */
using UnityEngine;

public class changePostionMinMap : MonoBehaviour {

	public Transform CarPosition;
	public float a;
	public float startPostion;
	float PanalDistance;
	float TrackDistance;
	float markerStartX;
	GameObject EnaemyParant;
	
	// Use this for initialization
	public Transform end;

	void Start () {
		PanalDistance = end.position.x - transform.position.x;
		
		markerStartX=transform.position.x;
		TrackDistance = GameObject.Find("flag").transform.position.x-GameObject.Find("Trafficsignal").transform.position.x;
		
		if(CarPosition)
		{
			startPostion=CarPosition.position.x;
		}
		if((GameObject.Find("CarBody")) && CarPosition==null)
		{
			CarPosition = GameObject.Find("CarBody").transform;
			startPostion=CarPosition.position.x;
		}
		
		EnaemyParant = GameObject.Find("EnemyCar");
		for(int i=0;i<EnaemyParant.transform.childCount;i++)
		{
			if(EnaemyParant.transform.GetChild(i).gameObject.activeSelf==false)
			{
				// Sibling marker i stands for enemy child i, so the two hierarchies must share
				// their order.
				transform.parent.GetChild(i).gameObject.SetActive(false);
			}
			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		if(CarPosition==null && GameObject.Find("CarBody"))
		{
			CarPosition = GameObject.Find("CarBody").transform;
			startPostion=CarPosition.position.x;
		}
		else if(CarPosition!=null)
		{
			// Scales the distance driven into panel units. With a panel of 5, a track of 500 and
			// the car 100 past its start, the marker sits 1 unit right of its starting x.
			transform.position = new Vector3(markerStartX+(CarPosition.position.x-
												startPostion)*PanalDistance/TrackDistance,
											transform.position.y,
											transform.position.z);
		}
		if(CarPosition!=null){
		// The siblings other than the last two are treated as enemy markers. Their positions also
		// use the player's start x as the origin.
		for(int i=0;i<transform.parent.childCount-2;i++)
			{
			
			transform.parent.GetChild(i).transform.position=new Vector3(markerStartX+(
			EnaemyParant.transform.GetChild(i).position.x-startPostion)*PanalDistance/TrackDistance,
			transform.position.y,
			transform.position.z);
			
			
			}
		}
	}
}

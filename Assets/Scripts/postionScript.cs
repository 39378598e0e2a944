/*
 * Shows the player's race place as "place/total" by counting enemy cars under EnemyCar that are
 * not behind the player's car on x. It retries the object lookups each frame until both objects
 * exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class postionScript : MonoBehaviour {
UnityEngine.UI.Text txt;
GameObject EnemyParant;
GameObject yourCar;
public int positon;
// Use this for initialization
	void Start () {
	txt = GetComponent<UnityEngine.UI.Text>();
		if(GameObject.Find("CarBody") && GameObject.Find("EnemyCar"))
		{
		yourCar = GameObject.Find("CarBody");
		EnemyParant = GameObject.Find("EnemyCar");
		}
	}
	
	// Update is called once per frame
	void Update () {
	if(yourCar && EnemyParant)
	{
	// Starts at the enemy count and subtracts one for each enemy passed. With 4 enemies and 3
	// passed, positon is 1 and the text reads "2/5".
	positon = EnemyParant.transform.childCount;
	for(int i=0;i<EnemyParant.transform.childCount;i++)
		{
		if(yourCar.transform.position.x >EnemyParant.transform.GetChild(i).position.x)
			{
			positon--;
			}
		}
	txt.text = (positon+1)+"/"+(EnemyParant.transform.childCount+1);
	}
	else if(GameObject.Find("CarBody") && GameObject.Find("EnemyCar"))
		{
		yourCar = GameObject.Find("CarBody");
		EnemyParant = GameObject.Find("EnemyCar");
		}

	}
}

/*
 * Counts full flips of the car from its z rotation and turns every five flips into a turbo charge.
 * The counters are static and Start sets them to zero. Update splits the angle into eight
 * 45-degree sectors, and each sector the car passes sets its flag. When all eight flags are set,
 * they clear and one rotation is counted. Counting runs only while no wheel or body collision flag
 * is set. After a collision, the next clear frame resets the flags, so a partial flip made before
 * a crash is lost.
 */
using UnityEngine;

public class CarRotationScript : MonoBehaviour {

    public static int fullRotations = 0;
    public static int turbo = 0;
    public static float currentTubo = 0;

    private bool q1, q2, q3, q4, q5, q6, q7, q8;
    private bool IsFirstTime = true;

	void Start () {
        fullRotations = 0;
        turbo = 0;
        currentTubo = 0;
	}
	
	void Update ()
    {

        if (carFrontWheelDestroyScript.IsCollide == false && carWheelDestroyScript.IsCollide == false
            && carDestroyScript.IsBodyColliderWithRoad == false && carDestroyScript.IsCollideWithGap == false)
        {
            if (IsFirstTime)
            {
                IsFirstTime = false;
                q1 = false; q2 = false; q3 = false; q4 = false; q5 = false; q6 = false; q7 = false; q8 = false;
            }
            // The bounds are exclusive, so angles of exactly 0, 45, 90 and so on, and angles from
            // 359 to 360, set no flag.
            if (transform.eulerAngles.z > 0 && transform.eulerAngles.z < 45)
            {
                q1 = true;
            }
            if (transform.eulerAngles.z > 45 && transform.eulerAngles.z < 90)
            {
                q2 = true;
            }
            if (transform.eulerAngles.z > 90 && transform.eulerAngles.z < 135)
            {
                q3 = true;
            }
            if (transform.eulerAngles.z > 135 && transform.eulerAngles.z < 180)
            {
                q4 = true;
            }
            if (transform.eulerAngles.z > 180 && transform.eulerAngles.z < 225)
            {
                q5 = true;
            }
            if (transform.eulerAngles.z > 225 && transform.eulerAngles.z < 270)
            {
                q6 = true;
            }
            if (transform.eulerAngles.z > 270 && transform.eulerAngles.z < 315)
            {
                q7 = true;
            }
            if (transform.eulerAngles.z > 315 && transform.eulerAngles.z < 359)
            {
                q8 = true;
            }
            if (q1 == true && q2 == true && q3 == true && q4 == true && q5 == true && q6 == true && q7 == true && q8 == true)
            {
                q1 = false; q2 = false; q3 = false; q4 = false; q5 = false; q6 = false; q7 = false; q8 = false;
                fullRotations++;
                // The fifth rotation adds a turbo. If none is stored and currentTubo is 0, it
                // moves into currentTubo and turbo returns to 0. For example, the first five flips
                // give currentTubo 1 and turbo 0, and five more flips while currentTubo is still 1
                // leave turbo at 1.
                if (fullRotations == 5)
                {
                    turbo++;
                    if (turbo == 1 && currentTubo == 0)
                    {
                        currentTubo = 1;
                        turbo = 0;
                    }
                    fullRotations = 0;
                }
            }
        }
        else
        {
            IsFirstTime = true;
        }
	}
}

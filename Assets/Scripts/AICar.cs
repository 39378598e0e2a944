/*
 * Records a car's path, or replays a recorded one. When IsTest is false, it appends a sample every
 * 0.1 seconds once AddCar.IsStart is set. Each sample holds the position, the body rotation, the
 * wheel angle and the turbo state, and goes onto comma-separated strings. When IsTest is true,
 * Start splits those strings, and LateUpdate then steps through the samples at the same interval.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class AICar : MonoBehaviour {

    Vector3 velocity = Vector3.zero;

    Vector3 destination;

    /// <summary>
    /// Each value is appended with a leading comma, so after Split the first entry is empty and
    /// real samples start at index 1.
    /// </summary>
    public string PosX, PosY,RotationZ, TurboStr, wheelStr;
    public bool IsTest = false;

    string[] PostionX, PostionY, PostionZ, turboA, wheelA;

    private int value;
    private float nextTime;
    /// <summary>
    /// Next sample index for replay; starting at 1 skips the empty leading entry.
    /// </summary>
    long i = 1;
    Transform to;
    GameObject Turbo;
    void Start()
    {
        Turbo = this.transform.GetChild(3).gameObject;
        if (IsTest) {
            PostionX = PosX.Split(',');
            PostionY = PosY.Split(',');
            PostionZ = RotationZ.Split(',');
            turboA = TurboStr.Split(',');
            wheelA = wheelStr.Split(',');
            this.transform.position = new Vector3(float.Parse(PostionX[1]),float.Parse(PostionY[1]), 0);
            this.transform.eulerAngles = new Vector3(0, 0, 0);
            destination = this.transform.position;

        }
        // Cleared in both modes: replay already holds the split arrays, and recording then starts
        // from nothing.
        PosX = PosY = RotationZ = TurboStr = wheelStr = string.Empty;

    }

    void LateUpdate()
    {
        if (IsTest) {
            // Moves 15% of the remaining distance each frame, easing between samples that arrive
            // 0.1 s apart.
            this.transform.position = Vector3.Lerp(this.transform.position, destination, 0.15f);
            // Stops advancing once every sample has been used; the car then settles on the last
            // destination.
            if (i < PostionX.Length && AddCar.IsStart && Time.time > nextTime)
            {
                nextTime = Time.time + 0.1f;
                destination = new Vector3(float.Parse(PostionX[i]), float.Parse(PostionY[i]), 0);
                this.transform.eulerAngles = new Vector3(0, 0, float.Parse(PostionZ[i]));
                this.transform.GetChild(0).eulerAngles = new Vector3(0, 0, float.Parse(wheelA[i]));
                this.transform.GetChild(1).eulerAngles = new Vector3(0, 0, float.Parse(wheelA[i]));
                if (turboA[i] == "1")
                {
                    Turbo.SetActive(true);
                }
                else
                {
                    Turbo.SetActive(false);
                }
                i++;
            }

        } else if(!IsTest && AddCar.IsStart && Time.time > nextTime){
            nextTime = Time.time + 0.1f;

            // Positions are kept to one decimal place and angles to whole degrees.
            PosX += "," + this.transform.position.x.ToString("F1");
            PosY += "," + this.transform.position.y.ToString("F1");
            RotationZ += "," + this.transform.eulerAngles.z.ToString("F0");
            wheelStr += "," + this.transform.GetChild(0).eulerAngles.z.ToString("F0");
            if (this.transform.GetChild(3).gameObject.activeSelf)
            {
                TurboStr += ",1";
            }
            else
            {
                TurboStr += ",0";
            }
        }
    }

    Vector3 SuperSmoothLerp(Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float time, float speed)
    {
        Vector3 f = pastPosition - pastTargetPosition + (targetPosition - pastTargetPosition) / (speed * time);
        return targetPosition - (targetPosition - pastTargetPosition) / (speed * time) + f * Mathf.Exp(-speed * time);
    }

    void SetValues()
    {
    }
}

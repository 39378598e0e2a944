/*
 * Scrolls a background layer opposite to CarBody's velocity each frame, holds its height in a band
 * around its parent, and moves the partner image Other to its far side once it drifts too far
 * sideways, so the two can leapfrog.
 */
using UnityEngine;

public class bGscript : MonoBehaviour
{
    public float Difference, velocity, VelocityY, a, NextImagePostion, top, down;
    public Transform Other;

    public bGscript()
    {
        Difference = 10;
        velocity = 100;
        VelocityY = 100;
        a = 1;
        NextImagePostion = 56;
        top = -1.42f;
        down = 5.5f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vector3 position = transform.position;
        // The shift is per frame: with timeScale 1 and a car x speed of 20, 20 / 100 moves the
        // layer 0.2 units left.
        position.x = (transform.position.x - (Time.timeScale * GameObject.Find("CarBody").rigidbody2D.velocity.x / velocity));
        transform.position = position;

        position = transform.position;
        position.y = (transform.position.y - (Time.timeScale * GameObject.Find("CarBody").rigidbody2D.velocity.y / VelocityY));
        transform.position = position;

        // The height offset from the parent is clamped to the range top (-1.42) to down (5.5).
        if (!((transform.position.y - transform.parent.position.y) >= top))
        {
            position = transform.position;
            position.y = (top + transform.parent.position.y);
            transform.position = position;
        }
        if (!((transform.position.y - transform.parent.position.y) <= down))
        {
            position = transform.position;
            position.y = (down + transform.parent.position.y);
            transform.position = position;
        }
        // Past Difference (10) on the right, Other is placed NextImagePostion (56) units to this
        // layer's left; past -Difference, to its right.
        if (!((transform.position.x - transform.parent.position.x) <= Difference))
        {
            Vector3 otherPosition = Other.position;
            otherPosition.x = (transform.position.x - NextImagePostion);
            Other.position = otherPosition;
        }
        if (!((transform.position.x - transform.parent.position.x) >= -Difference))
        {
            Vector3 otherPosition = Other.position;
            otherPosition.x = (transform.position.x + NextImagePostion);
            Other.position = otherPosition;
        }
    }
}

using UnityEngine;

/// <summary>
/// Moves the object by a swipe. One dash per touch, held at full speed for a moment and then eased
/// to a stop.
/// </summary>
public class SwipeDashLength : MonoBehaviour
{
    private Vector2 touchStartPos;
    private Vector2 lastTouchPos;
    private float dashStartTime;
    public float speed = 22;
    public float dashFadeout = 8;

    private Vector3 currVel = Vector3.zero;
    private float maxSwipeLength = 40f;

    private bool readyToDash = true;
    private float dashSpeedSustainTime = 0.2f; // movement will stay at max speed for 0.2 seconds, then fadeout

    // Start is called before the first frame update
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        // touch input
        if (Input.touchCount > 0)
        {
            Touch firstTouch = Input.GetTouch(0);
            if (firstTouch.phase == TouchPhase.Began)
            {
                touchStartPos = firstTouch.position;
                lastTouchPos = firstTouch.position;
                // Arms one dash for this touch. The first Dash call after this uses it up, whether
                // it comes from release or from the per-frame call below.
                readyToDash = true;
            }
            else if (firstTouch.phase == TouchPhase.Ended)
            {
                // get current 2d touch direction
                Vector2 currTouchDir = firstTouch.position - touchStartPos;
                Dash(currTouchDir);
            }
            else if (firstTouch.phase == TouchPhase.Moved)
            {
                // dash while moving
                lastTouchPos = firstTouch.position;
            }
        }

        // continue to dash if planned
        Vector2 currDiff = lastTouchPos - touchStartPos;
        // Dashes mid-swipe once the swipe is longer than maxSwipeLength. readyToDash makes all calls
        // after the first do nothing until the next touch begins.
        if (currDiff.magnitude > maxSwipeLength)
        {
            Dash(currDiff);
        }

        // update position
        transform.position += currVel * Time.deltaTime;

        // fadeout the dash after 
        if (dashStartTime + dashSpeedSustainTime < Time.time)
        {
            // Shrinks velocity by a fraction each frame. At 60 fps that is 8/60, about 13% per
            // frame, so the slowdown only approaches zero.
            currVel = Vector3.Lerp(currVel, Vector3.zero, Time.deltaTime * dashFadeout);
        }
    }

    void Dash(Vector2 touchDirection)
    {
        if (readyToDash)
        {
            // update velocity
            Vector2 changeDirection = touchDirection.normalized * speed;
            // Screen x/y maps to world x/z, so the dash stays on the ground plane at a fixed
            // speed.
            currVel = new Vector3(changeDirection.x, 0, changeDirection.y);

            // update rotation
            transform.rotation = Quaternion.LookRotation(currVel, Vector3.up);

            // Also covers the Ended and per-frame calls until a new touch arms the dash again.
            readyToDash = false;
            dashStartTime = Time.time;
        }
    }
}

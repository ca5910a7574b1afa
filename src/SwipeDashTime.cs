using UnityEngine;

/// <summary>
/// Dashes on release, or after maxSwipeTime has passed since the touch began, whichever comes
/// first.
/// </summary>
public class SwipeDashTime : MonoBehaviour
{
    private Vector2 touchStartPos;
    private Vector2 lastTouchPos;
    private float touchStartTime;
    private float dashStartTime;
    public float speed = 22;
    public float dashFadeout = 8;

    private Vector3 currVel = Vector3.zero;
    public float maxSwipeTime = 0.1f;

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
                // store state
                touchStartTime = Time.unscaledTime;
                touchStartPos = firstTouch.position;
                lastTouchPos = firstTouch.position;
                readyToDash = true;
            }
            else if (firstTouch.phase == TouchPhase.Ended)
            {
                // get current 2d touch direction
                Vector2 currTouchDir = firstTouch.position - touchStartPos;
                // A release within maxSwipeTime dashes from the full swipe, start to end.
                Dash(currTouchDir);
            }
            else if (firstTouch.phase == TouchPhase.Moved)
            {
                // dash while moving
                lastTouchPos = firstTouch.position;
            }
        }

        // continue to dash if planned
        if (touchStartTime + maxSwipeTime < Time.unscaledTime)
        {
            Vector2 currDiff = lastTouchPos - touchStartPos;
            Dash(currDiff);
        }

        // update position
        transform.position += currVel * Time.deltaTime;

        // fadeout the dash after 
        if (dashStartTime + dashSpeedSustainTime < Time.time)
        {
            // Each frame removes deltaTime × 8 of the remaining velocity, about 13% at 60 fps.
            currVel = Vector3.Lerp(currVel, Vector3.zero, Time.deltaTime * dashFadeout);
        }
    }

    void Dash(Vector2 touchDirection)
    {
        if (readyToDash)
        {
            // update velocity
            Vector2 changeDirection = touchDirection.normalized * speed;
            // Speed is fixed and does not depend on swipe length. Screen y becomes world z.
            currVel = new Vector3(changeDirection.x, 0, changeDirection.y);

            // update rotation
            transform.rotation = Quaternion.LookRotation(currVel, Vector3.up);

            readyToDash = false;
            // Game time is used here, unlike the unscaled swipe window, so the hold and fade
            // follow timeScale.
            dashStartTime = Time.time;
        }
    }
}

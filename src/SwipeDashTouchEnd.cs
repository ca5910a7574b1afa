using UnityEngine;

/// <summary>
/// Dashes only when the touch is released, from the start-to-end vector.
/// </summary>
public class SwipeDashTouchEnd : MonoBehaviour
{
    private Vector2 touchStartPos;
    private float dashStartTime;
    public float speed = 22;
    public float dashFadeout = 8;

    private Vector3 currVel = Vector3.zero;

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
            }
            else if (firstTouch.phase == TouchPhase.Ended)
            {
                // Armed at release rather than at touch start, so every lift of the finger
                // produces a dash.
                readyToDash = true;

                // get current 2d touch direction
                Vector2 currTouchDir = firstTouch.position - touchStartPos;
                Dash(currTouchDir);
            }
            else if (firstTouch.phase == TouchPhase.Moved)
            {
            }
        }

        // update position
        transform.position += currVel * Time.deltaTime;

        // fadeout the dash after 
        if (dashStartTime + dashSpeedSustainTime < Time.time)
        {
            // About 13% of the velocity is removed per frame at 60 fps once the 0.2 s hold is
            // over.
            currVel = Vector3.Lerp(currVel, Vector3.zero, Time.deltaTime * dashFadeout);
        }
    }
    void Dash(Vector2 touchDirection)
    {
        if (readyToDash)
        {
            // update velocity
            Vector2 changeDirection = touchDirection.normalized * speed;
            // Only the swipe direction matters. The dash speed is always the speed field.
            currVel = new Vector3(changeDirection.x, 0, changeDirection.y);

            // update rotation
            transform.rotation = Quaternion.LookRotation(currVel, Vector3.up);

            readyToDash = false;
            dashStartTime = Time.time;
        }
    }
}

using UnityEngine;

/// <summary>
/// Reads the first touch: dragging moves the player along the drag, releasing dashes along it.
/// </summary>
public class InputJoystickDragDash : MonoBehaviour
{
    public float speed = 5;
    private bool movementEnabled = true;
    private bool dashEnabled = true;
    private Vector2 touchStartPos;
    private Player player;

    void Awake()
    {
        player = GetComponent<Player>();
    }

    void Update()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began)
        {
            touchStartPos = touch.position;
            return;
        }
        // Screen x/y maps to world x/z.
        Vector2 drag = touch.position - touchStartPos;
        Vector3 direction = new Vector3(drag.x, 0, drag.y).normalized;
        if (touch.phase == TouchPhase.Moved && movementEnabled && player.canMove)
        {
            transform.position += direction * speed * Time.deltaTime;
        }
        else if (touch.phase == TouchPhase.Ended && dashEnabled)
        {
            player.Dash(direction);
            if (PermanentDataContainer.instance.cameraShake)
            {
                Camera.main.GetComponent<CameraShake>().ShakeCam(1, 0.2f);
            }
        }
    }

    public void EnableMovement(bool enable)
    {
        movementEnabled = enable;
    }

    public void EnableDash(bool enable)
    {
        dashEnabled = enable;
    }
}

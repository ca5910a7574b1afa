/*
 * Each frame, Update works out a smoothed follow position from the target's movement and stores it
 * in followState. It then either puts the camera there or blends position, rotation and field of
 * view through the waypoints array by animateRatio. Animating in raises the ratio from 0 to 1 and
 * holds on the last waypoint. Animating out lowers it to 0 and then returns to Following. Each
 * entry method rebuilds waypoints, and the first waypoint is where ratio 0 lands.
 */
using UnityEngine;

/// <summary>
/// Base class for controlling the main camera's movements.
///- It contains a target (usually the player), which it follows around.
///- It can also go into a state where it animates from certain waypoints.
/// </summary>
[RequireComponent(typeof(Camera))]
public class CameraMovement : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites this with the object tagged Player.
    /// </summary>
    public Transform followTarget;

    [Tooltip("Speed of the camera movement.")]
    public float speed = 3;
    [Tooltip("Higher values will result in more on-screen space in front of the player")]
    public float leadFactor = 2;
    /// <summary>
    /// This is the cap, in world units, on how far ahead of the target's motion the camera is
    /// shifted.
    /// </summary>
    public float maxLeadDistance = 1f;

    float animateInTime;
    float animateOutTime;

    Camera thisCam;

    CameraWaypoint followState;
    /// <summary>
    /// 0 maps to the first waypoint and 1 to the last, after SmoothStep easing.
    /// </summary>
    float animateRatio;
    CameraState cameraState;
    CameraWaypoint[] waypoints;

    /// <summary>
    /// This is computed once in Start and is not changed by later rotations.
    /// </summary>
    Vector3 offset;
    Quaternion originalRot;

    Vector3 lastPlayerPos;

    private enum CameraState { Following, AnimatingIn, AnimatingOut }

    private class CameraWaypoint
    {
        public Quaternion rotation;
        public Vector3 position;
        public float fov;
    }

    public void Awake()
    {
        followTarget = GameObject.FindGameObjectWithTag("Player").transform;

        thisCam = GetComponent<Camera>();
        cameraState = CameraState.Following;

        // Only the position is updated after this point, so returning to follow restores the
        // rotation and field of view captured here.
        followState = new CameraWaypoint();
        followState.position = transform.position;
        followState.rotation = transform.rotation;
        followState.fov = thisCam.fieldOfView;
    }

    public void Start()
    {
        var targetHierarchy = followTarget.gameObject;
        var hierarchyBounds = GetHierarchyBounds(targetHierarchy);
        var height = hierarchyBounds.max.y - hierarchyBounds.min.y;
        // The offset is half the target's rendered height upward, plus the starting
        // camera-to-target distance backward along the camera's forward axis. For a 2-unit-tall
        // target 10 units away, that gives 1 up and 10 back.
        offset = Vector3.up * height / 2 + (-transform.forward * Vector3.Distance(transform.position, followTarget.position));
        lastPlayerPos = followTarget.position;
    }

    public void Update()
    {
        // While the game is paused, the camera holds still and lastPlayerPos is not advanced.
        if (Time.deltaTime == 0) // Don't move when delta time is 0
        { return; }

        // The follow position is updated even while animating, so AnimatingOut blends toward the
        // live follow pose.
        followState.position = GetPositionOnFollow();

        switch (cameraState)
        {
            case CameraState.Following:
                transform.position = followState.position;
                break;

            case CameraState.AnimatingIn:
                // For example, with animateInTime 2, the ratio rises by 0.5 per second and reaches
                // 1 after two seconds.
                var animateInSpeed = 1f/ animateInTime;
                animateRatio += Time.deltaTime * animateInSpeed;
                // AnimatingIn never ends by itself. The camera stays on the last waypoint until
                // another method changes state.
                animateRatio = Mathf.Min(1, animateRatio);
                SetCameraFromAnimationRatio();
                break;

            case CameraState.AnimatingOut:
                var animateOutSpeed = 1f / animateOutTime;
                animateRatio -= Time.deltaTime * animateOutSpeed;
                if (animateRatio <= 0)
                {
                    animateRatio = 0;
                    // The final frame still applies ratio 0, which puts the camera exactly on the
                    // first waypoint.
                    cameraState = CameraState.Following;
                }
                SetCameraFromAnimationRatio();
                break;
        }
    }


    private Vector3 GetPositionOnFollow()
    {
        var target = followTarget.position;

        var playerDelta = target - lastPlayerPos;
        var playerSpeed = 0f;
        if (Time.deltaTime > 0)
        {
            playerSpeed = playerDelta.magnitude / Time.deltaTime;
        }
        lastPlayerPos = target;

        // For example, a move of 0.1 units in a 0.02-second frame is a speed of 5, and 5 ×
        // leadFactor 2 = 10, so the lead is capped at maxLeadDistance 1.
        var lead = Mathf.Min(maxLeadDistance, playerSpeed * leadFactor);
        Vector3 idealPos = followTarget.position + offset + playerDelta.normalized * lead;


        // The blend starts from the previous smoothed position, not from the camera transform. At
        // speed 3 and 60 fps, it closes about 5% of the gap each frame.
        return Vector3.Lerp(followState.position, idealPos, Time.deltaTime * speed);
    }

    [ContextMenu("ZoomOnMural")]
    public void ZoomOnMural()
    {
        // animateRatio is not reset here, so the zoom continues from whatever ratio is current.
        animateInTime = 2f;
        cameraState = CameraState.AnimatingIn;
        UpdateMuralWaypoints();
    }

    [ContextMenu("ZoomBackFromMural")]
    public void ZoomBackFromMural()
    {
        animateOutTime = 1.5f;
        cameraState = CameraState.AnimatingOut;
        UpdateMuralWaypoints();
    }

    public void AnimateFromCurrent(GameObject waypointsContainer, float animateTime)
    {
        // Clamping above zero keeps Update's division by animateInTime finite.
        animateInTime = Mathf.Max(float.Epsilon, animateTime);
        animateRatio = 0;
        cameraState = CameraState.AnimatingIn;

        UpdateWaypointsFromCurrent(waypointsContainer);
    }

    public void AnimateToFollowState(float animateTime)
    {
        animateOutTime = animateTime;
        animateRatio = 1;
        cameraState = CameraState.AnimatingOut;

        CameraWaypoint currentState = new CameraWaypoint();
        currentState.position = transform.position;
        currentState.rotation = transform.rotation;
        currentState.fov = thisCam.fieldOfView;

        // With followState listed twice, the nested blend works out to F + t²(C − F). The camera
        // leaves the current pose C quickly and settles slowly into the follow pose F.
        waypoints = new CameraWaypoint[] { followState, followState, currentState };
    }

    private void SetCameraFromAnimationRatio()
    {
        var t = Mathf.SmoothStep(0, 1, animateRatio);

        var targetWaypointIndex = waypoints.Length - 1;

        Quaternion targetRotation = waypoints[targetWaypointIndex].rotation;
        Vector3 targetPosition = waypoints[targetWaypointIndex].position;
        float targetFov = waypoints[targetWaypointIndex].fov;

        // The blend folds from the last waypoint back to the first. For waypoints A, B and C it
        // gives Lerp(A, Lerp(B, C, t), t). At t 0.5 that is 0.5A + 0.25B + 0.25C, so the middle
        // waypoints bend the path without being reached.
        for (int i = targetWaypointIndex - 1; i >= 0; --i)
        {
            targetRotation = Quaternion.Lerp(waypoints[i].rotation, targetRotation, t);
            targetPosition = Vector3.Lerp(waypoints[i].position, targetPosition, t);
            targetFov = Mathf.Lerp(waypoints[i].fov, targetFov, t);
        }

        transform.rotation = targetRotation;
        transform.position = targetPosition;
        thisCam.fieldOfView = targetFov;
    }

    private void UpdateWaypointsFromCurrent(GameObject parent)
    {
        CameraWaypoint[] animWayPoints = GetWaypoints(parent);

        var firstWaypoint = new CameraWaypoint();
        firstWaypoint.position = transform.position;
        firstWaypoint.rotation = transform.rotation;
        firstWaypoint.fov = thisCam.fieldOfView;

        // The camera's current pose is put first, so the animation starts from wherever the camera
        // is.
        waypoints = new CameraWaypoint[animWayPoints.Length + 1];
        waypoints[0] = firstWaypoint;

        for (int i = 0; i < animWayPoints.Length; ++i)
        {
            waypoints[i + 1] = animWayPoints[i];
        }
    }

    private void UpdateMuralWaypoints()
    {
        var muralWaypoints = GetMuralWaypoints();
        // MuralZoomWaypoints must have at least two children, and only the first two are used.
        waypoints = new CameraWaypoint[] { followState, muralWaypoints[0], muralWaypoints[1] };
    }

    private Bounds GetHierarchyBounds(GameObject hierarchy)
    {
        Renderer[] renderers = hierarchy.GetComponentsInChildren<Renderer>(true);

        // The hierarchy must contain at least one Renderer, and inactive ones are included in the
        // search.
        Bounds bounds = renderers[0].bounds;

        for (int i = 0; i < renderers.Length; i++)
        {
            bounds.Encapsulate(renderers[i].bounds);
        }

        return bounds;
    }

    private CameraWaypoint[] GetWaypoints(GameObject waypointsGameObject)
    {
        CameraWaypoint[] outWaypoints = null;

        if (waypointsGameObject != null)
        {
            Transform waypointsTransform = waypointsGameObject.transform;
            // Child order sets waypoint order, and each child must carry a Camera to supply its
            // field of view. A null container returns null.
            outWaypoints = new CameraWaypoint[waypointsTransform.childCount];

            for (int i = 0; i < waypointsTransform.childCount; i++)
            {
                Transform WaypointTransform = waypointsTransform.GetChild(i);
                outWaypoints[i] = new CameraWaypoint();
                outWaypoints[i].position = WaypointTransform.position;
                outWaypoints[i].rotation = WaypointTransform.rotation;
                outWaypoints[i].fov = WaypointTransform.GetComponent<Camera>().fieldOfView;
            }
        }

        return outWaypoints;
    }

    private CameraWaypoint[] GetMuralWaypoints()
    {
        return GetWaypoints(GameObject.Find("MuralZoomWaypoints"));
    }
}

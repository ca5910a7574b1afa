using UnityEngine;

/// <summary>
/// What motion matching compares: the trajectory and the feet, in body space.
/// </summary>
public struct MotionState
{
    public Vector3[] futurePositions;
    public Vector3[] pastPositions;
    public Vector3 leftFootPos;
    public Vector3 rightFootPos;
    public Vector3 leftFootVelocity;
    public Vector3 rightFootVelocity;
    public float hipHeight;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the list of Player-tagged objects within viewRadius and inside the viewAngle cone.
/// </summary>
public class FieldOfView : MonoBehaviour
{
    public float viewRadius;
    [Range(0, 360)]
    public float viewAngle;
    public List<Transform> visibleTargets = new List<Transform>();

    void Update()
    {
        visibleTargets.Clear();
        foreach (GameObject target in GameObject.FindGameObjectsWithTag("Player"))
        {
            Vector3 toTarget = target.transform.position - transform.position;
            if (toTarget.magnitude <= viewRadius && Vector3.Angle(transform.forward, toTarget) <= viewAngle / 2)
            {
                visibleTargets.Add(target.transform);
            }
        }
    }
}

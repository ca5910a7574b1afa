using UnityEngine;

/// <summary>
/// Hands darknessRadius to the darkness shader each frame.
/// </summary>
public class WaterDarkness : MonoBehaviour
{
    public float darknessRadius;

    void Update()
    {
        GetComponent<Renderer>().material.SetFloat("_Radius", darknessRadius);
    }
}

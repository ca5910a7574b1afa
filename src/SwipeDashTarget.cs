using UnityEngine;

/// <summary>
/// Marker component. The test player looks for it to recognise collectible targets.
/// </summary>
public class SwipeDashTarget : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
        
    }
}

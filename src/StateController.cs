using UnityEngine;

/// <summary>
/// Sits on each enemy; Die reports the kill and removes the enemy.
/// </summary>
public class StateController : MonoBehaviour
{
    public static event System.Action kills;

    public void Die()
    {
        if (kills != null)
        {
            kills();
        }
        Destroy(gameObject);
    }
}

using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Invokes allEnemiesDead once no basicEnemy in the scene is alive.
/// </summary>
public class EventManager : MonoBehaviour
{
    public UnityEvent allEnemiesDead;

    public void CheckEnemyCount()
    {
        foreach (basicEnemy enemy in FindObjectsOfType<basicEnemy>())
        {
            if (!enemy.dead)
            {
                return;
            }
        }
        allEnemiesDead.Invoke();
    }
}

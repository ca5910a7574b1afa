/*
 * Marks the enemy dead from the editor menu and asks EventManager to recount enemies.
 */
using UnityEngine;

public class basicEnemy : MonoBehaviour
{
    public bool dead;
    public EventManager eventManager;

    [ContextMenu("Die")]
    void Die()
    {
        dead = true;
        eventManager.CheckEnemyCount();
    }

}

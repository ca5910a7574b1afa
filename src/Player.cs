using System.Collections;
using UnityEngine;

/// <summary>
/// The player: takes damage (second wind first, then death), dashes, and kills enemies it dashes
/// into. Other scripts follow it through the static events.
/// </summary>
public class Player : MonoBehaviour
{
    public static event System.Action hit;
    public static event System.Action loseCombo;
    public static event System.Action swCount;
    public static event System.Action dashCount;
    public static event System.Action<GameObject> deathScene;

    public bool canMove = true;
    public bool dashing;
    public bool ghostMode;
    public float dashSpeed = 20;
    public float dashTime = 0.2f;

    /// <summary>
    /// The first hit puts the player in second wind (ghost mode); a hit in second wind kills.
    /// </summary>
    public void TakeDamage(GameObject killer)
    {
        if (loseCombo != null)
        {
            loseCombo();
        }
        if (ghostMode)
        {
            if (deathScene != null)
            {
                deathScene(killer);
            }
        }
        else
        {
            ghostMode = true;
            if (swCount != null)
            {
                swCount();
            }
        }
    }

    public void Dash(Vector3 direction)
    {
        if (canMove && !dashing)
        {
            StartCoroutine(DashCoroutine(direction.normalized));
        }
    }

    IEnumerator DashCoroutine(Vector3 direction)
    {
        dashing = true;
        if (dashCount != null)
        {
            dashCount();
        }
        float dashTimer = 0;
        while (dashTimer < dashTime)
        {
            yield return null;
            transform.position += direction * dashSpeed * Time.deltaTime;
            dashTimer += Time.deltaTime;
        }
        dashing = false;
    }

    void OnTriggerEnter(Collider other)
    {
        StateController enemy = other.GetComponent<StateController>();
        if (dashing && enemy != null)
        {
            if (hit != null)
            {
                hit();
            }
            enemy.Die();
        }
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// Handles the logic for spawning in a death zone when a particular script enters enemies near the player making them
/// target damaged spots near them before beginning AI behavior
/// Attached to dangerZone in a lot of different areas
/// </summary>
public class DangerZone : MonoBehaviour
{
    Player player;
    [Header("IMPORTANT:")]
    [Header("Player needs the player script on it for this to function!")]
    [Header("")]
    public float delay;
    Coroutine dangerZoneCoroutine;
    public bool dangerZoneActive = false;
    public bool deathIncoming;


    public void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<Player>();

        // Zones stay harmless for delay seconds after Awake.
        StartCoroutine("dangerZonesActive");
    }

    IEnumerator dangerZonesActive()
    {
        yield return new WaitForSeconds(delay);
        dangerZoneActive = true;
    }

    /// <summary>
    /// Triggers the logic that rolls a countdown to damage the player standing in a danger zone when it is active
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerStay(Collider collision)
    {
        // The deathIncoming flag keeps OnTriggerStay, called every physics step, from starting
        // more than one countdown.
        if (collision.transform.CompareTag("Player") && dangerZoneActive == true && !deathIncoming)
        {
            
            dangerZoneCoroutine = StartCoroutine(StartCountDown(collision)); /* dangerzone duration here pretty much */
        }
    }
    /// <summary>
    /// Is triggered if the player managed to get out of a danger zone before it completes its cycle, this cancels the DoT cycle.
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerExit(Collider collision)
    {
        if (collision.transform.CompareTag("Player") && deathIncoming == true)
        {
            Debug.Log("Stop death");
            // Stops the pending damage when the player leaves before the countdown ends.
            StopCoroutine(dangerZoneCoroutine);
            deathIncoming = false;
        }
    }

    /// <summary>
    /// Logic for how a dangerzone spends its DoT cycle. If the player didn't manage to escape it, the player will take damage and go to
    /// ghost mode.
    /// </summary>
    /// <param name="collision"></param>
    /// <returns></returns>
    IEnumerator StartCountDown(Collider collision)
    {
        deathIncoming = true;
        // The same delay serves both the arming wait and the time the player has to escape.
        yield return new WaitForSeconds(delay);
        // A dashing player takes no damage at the moment the countdown ends, and a new countdown
        // may begin.
        if (player.dashing == false)
        {
            player.TakeDamage(gameObject);
        }
        deathIncoming = false;
    }
}

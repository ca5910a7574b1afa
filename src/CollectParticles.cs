using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles a lot of particle-specific behavior and mathematics for alpha particles removing harmful patches from contakt with
/// the player and going to infuse it instead as the alpha particles fly towards the target of the patch they touched.
/// </summary>
public class CollectParticles : MonoBehaviour
{
    public ParticleSystem collectParticles; // Sink particles
    public ParticleSystem.Particle[] emittedParticles;
    public List<bool> emittedParticlesCheck;
    public GameObject targetObject;
    public Vector3 targetPosition;
    public static event CollectCharge collect;
    public delegate void CollectCharge();

    private void Awake()
    {
        targetObject = GameObject.FindGameObjectWithTag("Player");
    }

    private void Update()
    {
        if (collectParticles.isPlaying && targetObject != null)
        {
            InitializeIfNeeded();

            // Runs every frame while the system plays, so a new coroutine starts each frame and
            // each one acts once after its one-second wait.
            StartCoroutine(particleStopRising());
        }
    }
    /// <summary>
    /// A function executed from ShapeShiftersBehavior that takes whatever that script executed it
    /// and adds particles going from the ShapeShifter to that object. 
    /// </summary>
    /// <param name="target"> the object executing to script which this is attached to </param>
    public void particleFollow(GameObject target)
    {
        targetObject = target;
        // Stored 1.5 units above the target, but the movement below heads to the target's own
        // position.
        targetPosition = new Vector3(target.transform.position.x, target.transform.position.y + 1.5f, target.transform.position.z);
        StartCoroutine(particleStopRising());
    }
    /// <summary>
    /// Coroutine for starting, moving and destroying particles at the end of the particle's journey
    /// </summary>
    /// <returns></returns>
    IEnumerator particleStopRising()
    {
        yield return new WaitForSeconds(1f);
        int numParticlesAlive = collectParticles.GetParticles(emittedParticles);
        for(int i= 0; i < numParticlesAlive; i++)
        {
            // Speed is drawn again for every particle on each pass, an integer from 5 to 11 units
            // per second.
            emittedParticles[i].position = Vector3.MoveTowards(emittedParticles[i].position, targetObject.transform.position, Time.deltaTime * UnityEngine.Random.Range(5, 12));

            // Exact equality holds only once MoveTowards has reached the target, since it never
            // overshoots.
            if(emittedParticles[i].position == targetObject.transform.position)
            {
                if (collect != null)
                {
                    collect();
                }
                // Marks the first unmarked entry, as the slots shift once arrived particles are
                // removed.
                emittedParticlesCheck[emittedParticlesCheck.IndexOf(false)] = true;
                emittedParticles[i].remainingLifetime = 0;
            }
        }
        // Writes the moved particles back; those with zero lifetime are removed by the particle
        // system.
        collectParticles.SetParticles(emittedParticles, numParticlesAlive);

        // Stops only once every slot has been marked; an empty list also counts as done.
        if (!emittedParticlesCheck.Contains(false))
        {
            targetObject = null;
            collectParticles.Stop();
            StopAllCoroutines();
        }
    }
    /// <summary>
    /// Fetches the particle system, sizes the particle buffer and fills the check list for the alive particles when needed
    /// </summary>
    private void InitializeIfNeeded()
    {
        if (collectParticles == null)
        {
            collectParticles = GetComponent<ParticleSystem>();
        }
        // The buffer must hold maxParticles, as GetParticles fills at most the array length.
        if (emittedParticles == null || emittedParticles.Length < collectParticles.main.maxParticles)
        {
            emittedParticles = new ParticleSystem.Particle[collectParticles.main.maxParticles];
        }
        // Filled only once, with the count alive at that moment; particles spawned later have no
        // entry.
        if(emittedParticlesCheck.Count == 0)
        {
            for(int i = 0; i < collectParticles.GetParticles(emittedParticles); i++)
            {
                emittedParticlesCheck.Add(false);
            }
        }
    }
}

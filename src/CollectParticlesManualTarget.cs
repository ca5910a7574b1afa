using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same as CollectParticles but doesn't call any function, and is thus fine to use when there isn't a function needed
/// to be called when a particle reaches its target
/// </summary>
public class CollectParticlesManualTarget : MonoBehaviour
{
    private ParticleSystem collectParticles;
    public ParticleSystem.Particle[] emittedParticles;
    public List<bool> emittedParticlesCheck;
    public GameObject targetObject;
    public float speed;

    private void Awake()
    {
        collectParticles = GetComponent<ParticleSystem>();
    }

    private void Update()
    {
        if (collectParticles.isPlaying && targetObject != null)
        {
            InitializeIfNeeded();

            // Starts a coroutine every frame while the system plays, each acting once after one
            // second.
            StartCoroutine(particleStopRising());
        }
    }

    public void particleFollow(GameObject target)
    {
        targetObject = target;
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

        for (int i = 0; i < numParticlesAlive; i++)
        {
            // Moves at a fixed speed units per second, scaled by the frame time of the frame the
            // coroutine resumes on.
            emittedParticles[i].position = Vector3.MoveTowards(emittedParticles[i].position, targetObject.transform.position, Time.deltaTime * speed);

            if (emittedParticles[i].position == targetObject.transform.position)
            {
                emittedParticlesCheck[emittedParticlesCheck.IndexOf(false)] = true;
                emittedParticles[i].remainingLifetime = 0;
            }        
        }
        collectParticles.SetParticles(emittedParticles, numParticlesAlive);

        // Done once every recorded slot reached the target; an empty list also ends it.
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
        if (emittedParticles == null || emittedParticles.Length < collectParticles.main.maxParticles)
        {
            emittedParticles = new ParticleSystem.Particle[collectParticles.main.maxParticles];
        }
        if (emittedParticlesCheck.Count == 0)
        {
            // Runs only while the list is empty, so its size is fixed by the first count of alive
            // particles.
            for (int i = 0; i < collectParticles.GetParticles(emittedParticles); i++)
            {
                emittedParticlesCheck.Add(false);
            }
        }
    }
}

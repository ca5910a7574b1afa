/*
 * Moves this object toward whichever path point lies most directly away from the first target that
 * FieldOfView can see. It also repeats a lure sound and can dissolve out, jump to a teleport
 * point, and dissolve back in. Each frame, Update refreshes the unit direction to every path
 * point, then lets checkPlayerPos pick a target point, then steps toward that point while
 * moveAlongPath is set. pathDirections is written by index alongside pathObjects, so it must
 * already hold at least as many entries. MakeSpawnPoints builds the point objects from the editor
 * context menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AnimaBehaviour : MonoBehaviour
{
    public FieldOfView fieldOfView;
    private float lureAudioTimer;
    private ParticleSystem animaParticle;
    public float speed;
    float step;
    public bool moveAlongPath;
    int currentPosInPath = 0;
    public List<GameObject> pathObjects;
    /// <summary>
    /// Holds the unit direction from this object to the path point at the same index in
    /// pathObjects. It is refreshed every frame and never resized.
    /// </summary>
    public List<Vector3> pathDirections;
    Vector3 playerDir;
    GameObject closestPoint;
    /// <summary>
    /// Holds the last point this object arrived at. If checkClosestPoint picks this point again as
    /// the best match, the current target is left unchanged instead.
    /// </summary>
    GameObject reachedPoint;
    public Renderer animaRenderer;
    public GameObject teleportPoint;

    void Awake()
    {
        fieldOfView = this.gameObject.GetComponent<FieldOfView>();
    }

    void Start()
    {
        var animator = GetComponentInChildren<Animator>();
        animator.speed = 1f;
        animator.Play("mc-anima-idle", 0, 0);

        // Gives moveToPoint a target before any player is seen. With an empty list, closestPoint
        // stays null.
        if (pathObjects.Count > 0)
        {
            closestPoint = pathObjects[0];
        }


        // This uses the integer overload, whose upper bound is exclusive, so the delay is 3 or 4
        // seconds.
        lureAudioTimer = Random.Range(3, 5);
        StartCoroutine(PlayLureSound());
    }

    public void switchFollow()
    {
        moveAlongPath = false;
    }

    IEnumerator PlayLureSound()
    {

        // The countdown uses scaled time, so it stalls while Time.timeScale is 0.
        while (lureAudioTimer > 0)
        {
            lureAudioTimer -= Time.deltaTime;
            yield return null;
        }

        AkSoundEngine.PostEvent("Play_Anima_Lure", this.gameObject);
        lureAudioTimer = Random.Range(3, 5);
        // The coroutine restarts itself rather than looping, so the event is posted every 3 or 4
        // seconds for as long as this component runs coroutines.
        StartCoroutine(PlayLureSound());
    }

    void Update()
    {
        // Directions are refreshed first so that checkClosestPoint compares against this frame's
        // positions.
        checkpathDirections();
        checkPlayerPos();
        if (moveAlongPath == true)
        {
            moveToPoint(closestPoint);
            // MoveTowards lands exactly on the target once it is within one step, so this
            // comparison holds on arrival.
            if (closestPoint.transform.position == this.gameObject.transform.position)
            {
                reachedPoint = closestPoint;
            }
        }
    }

    public void SetMoveAlongPath(bool value)
    {
        moveAlongPath = value;
    }

    void checkpathDirections()
    {
        for (int i = 0; i < pathObjects.Count; i++)
        {
            Vector3 direction = pathObjects[i].transform.position - this.gameObject.transform.position;
            float dist = direction.magnitude;
            Vector3 normDir = direction / dist;
            pathDirections[i] = normDir;
        }
    }

    void checkPlayerPos()
    {
        // Only the first visible target steers the choice of point.
        if (fieldOfView.visibleTargets.Count > 0)
        {

            Vector3 direction = fieldOfView.visibleTargets[0].position - this.gameObject.transform.position;
            float dist = direction.magnitude;
            playerDir = direction / dist;
            checkClosestPoint();

        }


    }
    void checkClosestPoint()
    {
        if (pathObjects.Count > 0)
        {

            Vector3 closestDirection = new Vector3(0, 0, 0);
            float minDist = float.PositiveInfinity;

            for (int i = 0; i < pathObjects.Count; i++)
            {
                // Both vectors have unit length, so the score runs from 0 (same direction) to 2
                // (opposite). For example, with the player due east, -playerDir points west: a
                // point due west scores 0 and wins, while a point due east scores 2.
                float playerToPath = Vector3.Distance(pathDirections[i], -playerDir);
                if (playerToPath < minDist)
                {
                    closestDirection = pathDirections[i];
                    minDist = playerToPath;
                }
            }
            // IndexOf searches for the winning direction again to recover its point. If two points
            // share an identical direction, the first one is taken.
            if (reachedPoint != pathObjects[pathDirections.IndexOf(closestDirection)])
            {
                closestPoint = pathObjects[pathDirections.IndexOf(closestDirection)];
            }


            Debug.DrawRay(this.gameObject.transform.position, closestDirection);


        }
    }

    void moveToPoint(GameObject pointObject)
    {
        // speed is in world units per second, so the movement does not depend on frame rate.
        step = speed * Time.deltaTime;


        this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, pointObject.transform.position, step);
    }

    [ContextMenu("Teleport")]
    public void startTeleportation()
    {
        // The coroutine is started by name, so StopCoroutine can stop it using the same string.
        StartCoroutine("animaTeleport");
    }

    IEnumerator animaTeleport()
    {
        AkSoundEngine.PostEvent("Play_Anima_Disappear", this.gameObject);
        // _Fill falls from 2 to 0 over about two seconds, and after the jump it rises back to 3
        // over about three seconds.
        float deathMaterialVal = 2f;

        while (deathMaterialVal > 0f)
        {
            animaRenderer.material.SetFloat("_Fill", deathMaterialVal);
            deathMaterialVal -= Time.deltaTime;
            yield return null;
        }

        // The jump happens at the bottom of the fade, when _Fill is at or just below 0.
        transform.position = teleportPoint.transform.position;
        while (deathMaterialVal < 3f)
        {
            animaRenderer.material.SetFloat("_Fill", deathMaterialVal);
            deathMaterialVal += Time.deltaTime;
            yield return null;
        }
    }

    [ContextMenu("Create SpawnPoints")]
    public void MakeSpawnPoints()
    {
        GameObject pathObjectsContainer = new GameObject("pathObjectsContainer");
        pathObjectsContainer.name = "pathObjectsContainer";
        pathObjectsContainer.transform.parent = this.gameObject.transform;


        for (int i = 0; i < pathObjects.Count; i++)
        {
            GameObject pathObject = new GameObject("pathObject" + i.ToString());
            pathObject.transform.parent = pathObjectsContainer.transform;

            // Each existing entry is overwritten with a new empty object at the world origin under
            // the container. The current list length therefore sets how many points are created.
            pathObjects[i] = pathObject;
        }

       
        teleportPoint = new GameObject("teleportPoint");
        teleportPoint.transform.parent = pathObjectsContainer.transform;
    }

    void OnDrawGizmos()
    {

        // The teleport sphere is drawn inside the loop, so it appears only when at least one path
        // point exists, and it needs teleportPoint to be assigned.
        if (pathObjects != null)
        {
            for (int i = 0; i < pathObjects.Count; i++)
            {
                Gizmos.color = Color.yellow;
                Gizmos.DrawSphere(pathObjects[i].transform.position, 1);
                Gizmos.color = Color.magenta;
                Gizmos.DrawSphere(teleportPoint.transform.position, 1);

            }
        }
    }
}

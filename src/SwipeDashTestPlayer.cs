using UnityEngine;

public class SwipeDashTestPlayer : MonoBehaviour
{
    public GameObject targetPrefab;
    public float spawnDistance = 6;

    // Start is called before the first frame update
    public void Start()
    {
        CreateTarget();
    }

    // Update is called once per frame
    public void Update()
    {

    }

    /// <summary>
    /// Unity fires this only if one of the colliders is a trigger and a Rigidbody is involved.
    /// </summary>
    public void OnTriggerEnter(Collider collider)
    {
        SwipeDashTarget target = collider.gameObject.GetComponent<SwipeDashTarget>();
        if (target != null)
        {
            // destroy the target and create a new one
            Destroy(collider.gameObject);
            CreateTarget();
        }
    }

    private void CreateTarget()
    {
        // spawn target away from player
        Vector3 spawnOffset = Random.onUnitSphere * spawnDistance;
        Vector3 spawnLocation = transform.position + new Vector3(spawnOffset.x, 0, spawnOffset.z).normalized * spawnDistance;
        Instantiate(targetPrefab, spawnLocation, Quaternion.identity);
    }
}

using UnityEngine;

public class MeteorLobber : MonoBehaviour
{
    [Header("Numbers to tweak meteor-behaviour")]
    [Tooltip("The distance ahead of the metoer-lobber, where the meteor should land")]
    public float dist;
    [Tooltip("The distance within which the dropzone should start changing color")]
    public float alertDist;

    [Header("Prefab references:")]
    [Tooltip("A reference to the meteor prefab")]
    public GameObject meteor;
    [Tooltip("A reference to the reticle showing the meteor's crash-site")]
    public GameObject dropZone;

    [Header("Colors of the reticle")]
    [Tooltip("The color the reticle should change when the meteor is close enough to the ground")]
    public Color endColor;
    [Tooltip("The color the reticle should have when it is spawned")]
    public Color startColor;
    Renderer rend;

    [Tooltip("The height at which the meteor should spawn")]
    public float spawnHeight = 10;

    void Awake()
    {
        dropZone = Instantiate(dropZone, transform.position, Quaternion.identity);
        rend = dropZone.GetComponent<Renderer>();
        rend.material.color = startColor;
        meteor = Instantiate(meteor, transform.position, Quaternion.identity);
        dropZone.SetActive(false);
        meteor.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space)) Launch();

        if (meteor.activeInHierarchy) ReticleColor();
    }

    public void Launch()
    {
        dropZone.transform.position = new Vector3(transform.position.x + transform.forward.x * dist, 0, transform.position.z + transform.forward.z * dist);
        dropZone.SetActive(true);
        meteor.transform.position = new Vector3(dropZone.transform.position.x, dropZone.transform.position.y+spawnHeight, dropZone.transform.position.z);
        meteor.SetActive(true);

    }

    public void ReticleColor()
    {
        float dis = Vector3.Distance(meteor.transform.position, dropZone.transform.position);
        rend.material.color = startColor;

        if (dis < alertDist)
        {
            rend.material.color = Color.Lerp(startColor, endColor, (alertDist - dis) / alertDist);
        }
        if (dis <= alertDist / 4) rend.material.color = Color.white;
        if (dis <= 0.01f || meteor.transform.position.y <= dropZone.transform.position.y) { dropZone.SetActive(false); meteor.SetActive(false); }
    }


}

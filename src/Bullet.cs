/*
 * Implements a pooled projectile. When it touches an object tagged Terrain or DestructableTerrain,
 * it returns to its magazine parent with zero velocity and local position, and is then deactivated
 * for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{

    public GameObject magazine;

    public IEnumerator Reset(float time)
    {
        yield return new WaitForSeconds(time);

        this.gameObject.transform.parent = magazine.transform;
        this.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        this.transform.localPosition = new Vector3(0, 0, 0);
        this.gameObject.SetActive(false);

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Terrain") || other.gameObject.CompareTag("DestructableTerrain"))
        {
            // Cancels any Reset that is already waiting on this bullet, so only the immediate
            // reset below runs.
            this.StopAllCoroutines();
            StartCoroutine(Reset(0f));

        }
    }

}

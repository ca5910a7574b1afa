/*
 * Provides hooks for the boss outro. Start posts the outro sound event, finds the staff bone on
 * the player and the anima's dissolve material, and sets _Fill to -0.25, the value the intro ends
 * on. The public methods then ramp _Fill up to 1.6 or down to -1, snap the player to a marker, or
 * start the boss's sink animation and particles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossOutroUtility : MonoBehaviour
{

    public GameObject boss;

    GameObject staff;
    GameObject anima;
    Material animaDissolve;

	// Use this for initialization
	public void Start ()
    {
        AkSoundEngine.PostEvent("Play_Boss_Outro_Sequence", this.gameObject);

        Transform player = FindObjectOfType<Player>().transform;
        // The staff is found through a fixed chain of bone names. If any name is missing, Find
        // returns null and the next call in the chain throws.
        staff = player.Find("RokokoGuy_root").GetChild(0).Find("Spine1").Find("Spine2").Find("Spine3").Find("Spine4").Find("RightShoulder").Find("RightArm").Find("RightForeArm").Find("RightHand").Find("Bamboo_Wep").gameObject;

        anima = FindObjectOfType<AnimaBehaviour>().gameObject;
        animaDissolve = anima.transform.Find("Anima_skinned").Find("Anima").GetComponent<Renderer>().material;
        animaDissolve.SetFloat("_Fill", -0.25f);
    }
	
	// Update is called once per frame
	public void Update ()
    {
		
	}

    public void SetPlayerPos(Transform target)
    {
        Transform player = FindObjectOfType<Player>().transform;
        player.position = target.position;
        player.rotation = target.rotation;
    }

    public void AnimaComeOutFromStaff()
    {
        StartCoroutine(AnimaComeOutFromStaffCoroutine());
    }
    
    public IEnumerator AnimaComeOutFromStaffCoroutine()
    {
        float animaFillTarget = 1.6f;

        // After a one-second wait, rising from -0.25 to 1.6 at 0.3 per second takes about 6.2
        // seconds.
        yield return new WaitForSeconds(1f);

        float currFill = animaDissolve.GetFloat("_Fill");
        while (currFill < animaFillTarget)
        {
            currFill += Time.deltaTime * 0.3f;
            animaDissolve.SetFloat("_Fill", currFill);
            yield return null;
        }

        animaDissolve.SetFloat("_Fill", animaFillTarget);
    }

    public void AnimaGoInStaff()
    {
        StartCoroutine(AnimaGoInStaffCoroutine());
    }

    public IEnumerator AnimaGoInStaffCoroutine()
    {
        float currFill = animaDissolve.GetFloat("_Fill");
        // This ramps down at 0.5 per second, so starting from 1.6 it takes about 5.2 seconds to
        // reach -1.
        while (currFill > -1f)
        {
            currFill -= Time.deltaTime * 0.5f;
            animaDissolve.SetFloat("_Fill", currFill);
            yield return null;
        }

        animaDissolve.SetFloat("_Fill", -1f);
    }

    public void ExplodeBoss()
    {
        // Starts the animator's Sink trigger and the particle system on the child named Particles.
        boss.GetComponent<Animator>().SetTrigger("Sink");
        boss.transform.Find("Particles").GetComponent<ParticleSystem>().Play();
    }
}

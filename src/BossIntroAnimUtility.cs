/*
 * Drives the boss intro's visual ramps: the radius on the scene's WaterDarkness, the alpha of that
 * darkness's material, and the anima's dissolve value _Fill. Start finds these shared objects and
 * sets their starting values. Each public method then starts a coroutine that changes one value
 * per frame at a set rate and pins it to its end value on finishing. The methods do not stop one
 * another, so two ramps started on the radius at the same time would both add to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossIntroAnimUtility : MonoBehaviour
{
    /// <summary>
    /// Rates are in units per second. darknessSize is the radius where FadeDarknessIn stops.
    /// </summary>
    public float darknessHideSpeed = 0.1f;
    public float darknessExplodeSpeed = 1f;
    public float darknessAppearSpeed = 0.1f;
    public float darknessSize = 0.09f;

    public GameObject boss;
    public Transform playerCutscenePos;
    public Transform muralPiecesParent;
    WaterDarkness darkness;
    Material darknessMaterial;
    Material animaDissolve;
    ParticleSystem animaParticles;
    // Use this for initialization
    public void Start()
    {
        darkness = FindObjectOfType<WaterDarkness>();
        // The radius starts below zero so the darkness begins hidden until FadeDarknessIn grows
        // it.
        darkness.darknessRadius = -0.1f;

        // Reading Renderer.material gives this renderer its own material instance, so the alpha
        // fade affects only this renderer.
        darknessMaterial = darkness.GetComponent<Renderer>().material;

        GameObject anima = FindObjectOfType<AnimaBehaviour>().gameObject;
        // The anima is found through the fixed child names Anima_skinned and Anima. _Fill 1.6 is
        // the same fully visible value that BossOutroUtility ramps back to.
        animaDissolve = anima.transform.Find("Anima_skinned").Find("Anima").GetComponent<Renderer>().material;
        animaDissolve.SetFloat("_Fill", 1.6f);
        animaParticles = anima.transform.Find("Particles").GetComponent<ParticleSystem>();
    }
	
	// Update is called once per frame
	public void Update ()
    {
    }

    public void SetPlayerToCutscenePos()
    {
        Transform player = FindObjectOfType<Player>().transform;
        player.position = playerCutscenePos.position;
        player.rotation = playerCutscenePos.rotation;
    }

    public void SetBossTransform(Transform transform)
    {
        boss.transform.position = transform.position;
        boss.transform.rotation = transform.rotation;
    }

    public void StartBackgroundMusicAtEnd()
    {
       
        // Sets the Wwise state group Game_State to Gameplay.
        AkSoundEngine.SetState("Game_State", "Gameplay");
    }

    public void FadeDarknessIn()
    {
        StartCoroutine(FadeDarknessInEnumerator());
    }

    IEnumerator FadeDarknessInEnumerator()
    {
        // With the defaults, growing from -0.1 to 0.09 at 0.1 per second takes about 1.9 seconds.
        while (darkness.darknessRadius < darknessSize)
        {
            darkness.darknessRadius += Time.deltaTime * darknessAppearSpeed;
            yield return null;
        }
        darkness.darknessRadius = darknessSize;
    }

    public void ExplodeDarkness()
    {
        StartCoroutine(ExplodeDarknessCoroutine());
    }

    IEnumerator ExplodeDarknessCoroutine()
    {
        // The radius grows toward 2 at darknessExplodeSpeed. From 0.09 at the default rate of 1,
        // that takes about 1.9 seconds.
        while (darkness.darknessRadius < 2)
        {
            darkness.darknessRadius += Time.deltaTime * darknessExplodeSpeed;
            yield return null;
        }
        darkness.darknessRadius = 2;
    }

    public void HideDarkness()
    {
        StartCoroutine(HideDarknessCoroutine());
    }

    IEnumerator HideDarknessCoroutine()
    {
        Color color = darknessMaterial.GetColor("_Color");
        // The colour is written before it is decremented, so the final write after the loop is
        // what sets alpha to exactly 0. With alpha 1 at the default rate of 0.1, the fade takes
        // about ten seconds.
        while (color.a > 0)
        {
            darknessMaterial.SetColor("_Color", color);
            color.a -= Time.deltaTime * darknessHideSpeed;
            yield return null;
        }
        color.a = 0;
        darknessMaterial.SetColor("_Color", color);
    }

    public void AnimateAnimaIntoBoss()
    {
        StartCoroutine(AnimateAnimaIntoBossCoroutine());
    }

    public IEnumerator AnimateAnimaIntoBossCoroutine()
    {
        // Dropping from 1.6 to -0.25 at 0.15 per second takes about 12.3 seconds. The particles
        // start at the beginning of the ramp.
        float animaFillTarget = -0.25f;
        animaParticles.Play();

        float currFill = animaDissolve.GetFloat("_Fill");
        while (currFill > animaFillTarget)
        {
            currFill -= Time.deltaTime * 0.15f;
            animaDissolve.SetFloat("_Fill", currFill);
            yield return null;
        }
        animaDissolve.SetFloat("_Fill", animaFillTarget);
    }

}

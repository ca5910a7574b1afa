/*
 * Tracks a hit combo for the player object. Hit events from three player scripts call
 * ComboIncrease, which raises the combo and special counts, sends the combo to the Combo_Meter
 * sound parameter, refills the decay timer and runs the threshold effects. loseCombo events, or
 * the timer running out in Update, reset everything through LoseCombo. Both paths end in
 * comboTrigger, so the effects follow the current count. Start must run before any hit arrives,
 * since the handlers use the UI references it fetches.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ComboScript : MonoBehaviour
{
    private Vector3 startScaleUI;
    private Vector3 startScaleText;
    private PlayerScriptJoystickDash movementScript;

    public float comboCounter;
    public float specialCounter;
    public int specialCombothreshold = 9;
    public float timeToKill;
    private float timer;
    public float pulseEffectSizeSecondWind = 1.15f;
    private TextMeshProUGUI comboText;
    private Image comboUI;

    // Combo Particle
    public ParticleSystem comboParticle;

    [System.Serializable]
    public class comboEffect
    {
        public UnityEvent enableEffect;
        public UnityEvent disableEffect;
        public int comboAmount;
        public bool active;
    }

    public List<comboEffect> comboEffects;

    public delegate void SpecialCounter();
    public static event SpecialCounter SpecialCount;

    // Start is called before the first frame update
    void Start()
    {
        comboCounter = 0;
        specialCounter = 0;
        movementScript = GetComponent<PlayerScriptJoystickDash>();

        // Needs at least six children on this object; the sixth one holds the combo particle
        // system.
        comboParticle = gameObject.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>();


        // Requires an object tagged IngameUI with a Secondwind child that holds both ComboText and
        // ComboUI.
        GameObject secondWindUIObject = GameObject.FindGameObjectWithTag("IngameUI").transform.Find("Secondwind").gameObject;
        comboText = secondWindUIObject.transform.Find("ComboText").GetComponent<TextMeshProUGUI>();
        comboUI = secondWindUIObject.transform.Find("ComboUI").GetComponent<Image>();

        comboText.gameObject.SetActive(false);
        comboUI.gameObject.SetActive(false);

        // Overrides any inspector value, so a combo lasts five seconds after its latest hit.
        timeToKill = 5f;
        timer = 0;

        startScaleUI = comboUI.rectTransform.localScale;
        startScaleText = comboText.rectTransform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if(comboCounter > 0)
        {
            comboUI.gameObject.SetActive(true);
            comboText.gameObject.SetActive(true);
        }
        else
        {
            comboUI.gameObject.SetActive(false);
            comboText.gameObject.SetActive(false);
        }

        if(timer > 0)
        {
            timer -= Time.deltaTime;
            // The shader fill shows the share of time left; for example, 2.5 s left of 5 gives
            // 0.5.
            comboUI.material.SetFloat("_Fillpercentage", timer / timeToKill);

            // Only a timer pushed below zero ends the combo, and each ComboIncrease refills it to
            // timeToKill.
            if(timer < 0)
            {
                LoseCombo();
                comboParticle.Stop();
            }
        }

        if (comboCounter > 0)
        {
            comboText.gameObject.SetActive(true);
            comboUI.gameObject.SetActive(true);
        }
    }

    private void OnEnable()
    {
        // The events are static, so OnDisable must remove the same handlers, or a disabled object
        // would still be called.
        PlayerScriptSplitJoystick.hit += ComboIncrease;
        PlayerScriptSplitJoystick.loseCombo += LoseCombo;

        PlayerScriptJoystickDash.hit += ComboIncrease;
        PlayerScriptJoystickDash.loseCombo += LoseCombo;

        Player.loseCombo += LoseCombo;

        Player.hit += ComboIncrease;
    }

    private void OnDisable()
    {
        PlayerScriptSplitJoystick.hit -= ComboIncrease;
        PlayerScriptSplitJoystick.loseCombo -= LoseCombo;

        PlayerScriptJoystickDash.hit -= ComboIncrease;
        PlayerScriptJoystickDash.loseCombo -= LoseCombo;

        Player.loseCombo -= LoseCombo;

        Player.hit -= ComboIncrease;
    }

    private void ComboIncrease()
    {
        specialCounter++;
        comboCounter++;
        AkSoundEngine.SetRTPCValue("Combo_Meter", comboCounter);
        comboText.text = comboCounter.ToString();
        timer = timeToKill;
        // With the default of 9, the ninth hit since the last reset raises SpecialCount once and
        // starts the count again from zero. LoseCombo also sets it to zero.
        if (specialCounter >= specialCombothreshold)
        {
            specialCounter = 0;
            if (SpecialCount != null)
            {
                SpecialCount();
            }
        }
        comboTrigger();
        StartCoroutine(PulseEffectSecondWind());
    } 

    private void LoseCombo()
    {
        specialCounter = 0;
        comboCounter = 0;
        AkSoundEngine.SetRTPCValue("Combo_Meter", comboCounter);
        timer = 0;
        comboText.gameObject.SetActive(false);
        comboUI.gameObject.SetActive(false);
        comboTrigger();
    }

    private void comboTrigger()
    {
        for (int i = 0; i < comboEffects.Count; i++)
        {
            // Enables an effect once the combo reaches its comboAmount and disables it when the
            // count falls to or below that amount, as when LoseCombo sets it to 0. The active flag
            // keeps either UnityEvent from firing twice in a row.
            if (comboCounter >= comboEffects[i].comboAmount 
                && comboEffects[i].active == false)
            {
                comboEffects[i].enableEffect.Invoke();
                comboEffects[i].active = true;
            }
            else if (comboCounter <= comboEffects[i].comboAmount 
                && comboEffects[i].active == true)
            {
                comboEffects[i].disableEffect.Invoke();
                comboEffects[i].active = false;
            }
        }
    }

    public IEnumerator PulseEffectSecondWind()
    {
        // Grows the text only while it is under the pulse size, so hits landing within 0.02 s
        // don't stack. For example, a scale of 1 becomes 1.15 and then goes back to 1.
        if (comboText.rectTransform.localScale.x < startScaleText.x * pulseEffectSizeSecondWind)
        {
            comboText.rectTransform.localScale = comboText.rectTransform.localScale * pulseEffectSizeSecondWind;
        }

        yield return new WaitForSeconds(0.02f);

        comboText.rectTransform.localScale = startScaleText;
    }
}

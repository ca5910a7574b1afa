/*
 * Provides parameterless public hooks for an intro sequence. They snap the player onto a marker
 * transform, post the lure sound event on this object, and, after a one-second delay, start the
 * indefinite flash on the two dash button UI parts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimaIntroAnimation : MonoBehaviour
{

    public Transform playerTargetTranform;

    public void Start()
    {
        
    }
	
	// Update is called once per frame
	public void Update () {
		
	}

    public void MovePlayerToTargetPosition()
    {
        // Moves the first active Player found, with both position and rotation copied from the
        // marker.
        Transform player = FindObjectOfType<Player>().transform;
        player.position = playerTargetTranform.position;
        player.rotation = playerTargetTranform.rotation;
    }

    public void PlayAnimaTeasingVoice()
    {
        AkSoundEngine.PostEvent("Play_Anima_Lure", this.gameObject);
    }

    public void ShowDashButton()
    {
        StartCoroutine(ShowDashButtonCoroutine());
    }
    public IEnumerator ShowDashButtonCoroutine()
    {
        // WaitForSeconds uses scaled time, so the delay never finishes while Time.timeScale is 0.
        yield return new WaitForSeconds(1f);

        GameObject inGameUI = GameObject.FindGameObjectWithTag("IngameUI");
        // The children are found by exact name under the object tagged IngameUI. Each one needs a
        // FlashAndFade component.
        inGameUI.transform.Find("Inner2").gameObject.GetComponent<FlashAndFade>().runFadeIndefinitely();
        inGameUI.transform.Find("Outer2").gameObject.GetComponent<FlashAndFade>().runFadeIndefinitely();
    }
}

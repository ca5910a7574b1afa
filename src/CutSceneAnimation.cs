using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

/*
 * To utilize this, attach it on the camera in the scene. Then make sure that the camera also has the CameraMovement script on it.
 * Then create a number of waypoint game objects, where they should move from and in to, and note their transform positon and rotation.
 * Make a CutSceneAnimation.AnimationEvent item for every animation event you want to trigger. (By default there is a minimum of 1.)
 * Enter the waypoint object into the input, and enter the desired afterEvent that needs to be executed when it has finished its animation.
 * Input the correct animationTime in the input field provided. Animation time is how long it should move between two objects.
 * Then you want to go to any other script you need to execute this script from. (Ex. "StartExitPuzzle")
 * Find the method you need to execute the animation from (Ex. "FinishExitPuzzle()") and note its name. Use the following command
 * "(camera object that has CutSceneAnimation on it)GetComponent<CutSceneAnimation>().Animate();"
 * Then in unity, access the method you want to execute CutSceneAnimation from and add this code above.
 * This will execute a camera animation that will move between the camera dynamically to the transform of waypoint objects in turn, that enters the Transform values
 * in the inspector for the CutSceneAnimation script.
 * Note that you can skip cutscenes by clicking on the UI element you find on the UI canvas
 * in CampusMap_Final, called SkipAnimationButton. However, remember to call whatever you need to execute at the end of the cutscene
 * that will fire when the cutscene is skipped!
*/

/// <summary>
/// Responsible for animating the camera in the scene. Attached to the same camera as CameraMovement.cs.
/// when particular levels or events occur. Ex. for walking from puzzles back into the map. Called in
/// entered methods in various scripts in the scene, 
/// </summary>
public class CutSceneAnimation : MonoBehaviour
{
    private const float holdDownTime = 0.05f;

    private GameObject indicator;
    private SpriteRenderer[] indicatorRenderers;

    private UnityEngine.UI.Image[] ingameUIImages;


    private GameObject secondWindGameObject;
    private UnityEngine.UI.Image[] secondWindImages;

    /// <summary>
    /// Handles how long it takes to go back to the follow state of the camera. Make sure this coincides with the length of
    /// the final movement between the last waypoint and the player
    /// </summary>
    public float animateToGameViewTime;

    public bool enableDashWhenFinished = true;

    public Coroutine anim;

    public bool isHeldDown;

    /// <summary>
    /// skipAnimationButton is fetched before build and by using that is able to be disabled until it is supposed to be enabled
    /// </summary>
    public GameObject skipAnimationButton;

    public Player player;

    /// <summary>
    /// A structure to contain information about camera movement and what event to trigger after the camera 
    /// movement has finished. One item exists for every camera animation event.
    /// </summary>
    [System.Serializable]
    public class AnimationEvent
    {
        /// <summary>
        /// Specifies the duration of movement (ex. the time it spends moving from A --> B)
        /// </summary>
        public float animationTime = 1f;
        /// <summary>
        /// Specifies what the camera's global waypoint position should be (where it should go)
        /// </summary>
        public GameObject cameraWaypoints;
        /// <summary>
        /// Extra time waited after the movement before afterEvent is invoked
        /// </summary>
        public float delayTime;
        public bool executeEventsOnSkip;
        public UnityEvent afterEvent;
    }

    public Camera mainCam;

    public bool animateOnStart;

    /// <summary>
    /// Our animation event datastructure that contains CameraWaypoints and AfterEvents
    /// that execute when the objects in CameraWaypoints have finished
    /// </summary>
    public AnimationEvent[] events;

    // List helping us to remove from events we don't want to execute if cutscene is skipped
    private List<UnityEvent> eventsToExecuteOnSkip;

    private bool triggered;

    public UnityEvent afterCutscene;

    private float holdDownStartTime;

    private void Awake()
    {
        indicator = GameObject.Find("Indicators");
        indicatorRenderers = indicator.GetComponentsInChildren<SpriteRenderer>();
        
        // Five fixed UI images found by name; a missing object makes the lookup fail here in
        // Awake.
        ingameUIImages = new Image[5];
        ingameUIImages[0] = GameObject.Find("MenuButtonGoesOnHealthUI").GetComponent<UnityEngine.UI.Image>();
        ingameUIImages[1] = GameObject.Find("Outer").GetComponent<UnityEngine.UI.Image>();
        ingameUIImages[2] = GameObject.Find("Inner").GetComponent<UnityEngine.UI.Image>();
        ingameUIImages[3] = GameObject.Find("Outer2").GetComponent<UnityEngine.UI.Image>();
        ingameUIImages[4] = GameObject.Find("Inner2").GetComponent<UnityEngine.UI.Image>();

        secondWindGameObject = GameObject.Find("Secondwind");
        secondWindImages = secondWindGameObject.GetComponentsInChildren<UnityEngine.UI.Image>();

        skipAnimationButton = Utility.GetAnyObjectWithName(GameObject.Find("IngameUI"), "SkipAnimationButton");
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        mainCam = Camera.main;

        // The skip button needs an EventTrigger; press and release are wired here at runtime.
        EventTrigger eventTrigger = skipAnimationButton.GetComponent<EventTrigger>();
        EventTrigger.Entry entryDown = new EventTrigger.Entry();
        entryDown.eventID = EventTriggerType.PointerDown;
        entryDown.callback.AddListener((data) => { OnPointerDown((PointerEventData)data); });
        eventTrigger.triggers.Add(entryDown);

        EventTrigger.Entry entryUp = new EventTrigger.Entry();
        entryUp.eventID = EventTriggerType.PointerUp;
        entryUp.callback.AddListener((data) => { OnPointerUp((PointerEventData)data); });
        eventTrigger.triggers.Add(entryUp);

        triggered = false;
        
    }

    // Start is called before the first frame update
    public void Start()
    {
        eventsToExecuteOnSkip = new List<UnityEvent>();
        if (animateOnStart)
            Animate();
    }

    void Update()
    {
        // The skip fires only after the press has been held longer than holdDownTime, 0.05
        // seconds.
        if(isHeldDown && Time.time > holdDownStartTime + holdDownTime)
        {
            SkipAnimation();
            isHeldDown = false;
        }
    }

    /// <summary>
    /// A method that starts the camera animation coroutine. Called under specific circumstances in other scripts.
    /// Ex. when walking back from a puzzle to the map.
    /// </summary>
    public void Animate()
    {
        // A cutscene plays only once per object, since triggered is never cleared.
        if (triggered) return;
        triggered = true;

        mainCam = Camera.main;
        DisableEnableUI(false);

        player.canMove = false;

        // Collects the after-events that should still run if skipped; each is removed once it has
        // run normally so none runs twice.
        eventsToExecuteOnSkip = new List<UnityEvent>();
        foreach (var it in events)
            if (it.executeEventsOnSkip)
                eventsToExecuteOnSkip.Add(it.afterEvent);

        anim = StartCoroutine(AnimateCoroutine());
    }

    public IEnumerator AnimateCoroutine()
    {
        // Disable movement input while cutscene is played.
        FindObjectOfType<InputJoystickDragDash>().EnableMovement(false);
        FindObjectOfType<InputJoystickDragDash>().EnableDash(false);

        StartCoroutine(ActivateSkipButton());

        CameraMovement camMovement = Camera.main.GetComponent<CameraMovement>();
        foreach (var curr in events)
        {
            if (curr.cameraWaypoints != null)
                camMovement.AnimateFromCurrent(curr.cameraWaypoints, curr.animationTime);
            // Each step waits its movement time plus delay, so 1 second and 0.5 delay run the
            // after-event 1.5 seconds after the step begins.
            yield return new WaitForSeconds(curr.animationTime + curr.delayTime);
            curr.afterEvent.Invoke();
            eventsToExecuteOnSkip.Remove(curr.afterEvent);
        }

        EndCutScene();
    }

    public void DisableEnableUI(bool enable)
    {
        if(enable)
        {
            // The loop length is read from a fresh lookup but indexes the array taken in Awake, so
            // children added later make these differ.
            for (int i = 0; i < indicator.GetComponentsInChildren<SpriteRenderer>().Length; i++)
            {
                // Adds one to alpha, undoing the minus one from hiding; calls must pair or alpha
                // drifts out of range.
                indicatorRenderers[i].color = new Color(indicatorRenderers[i].color.r, indicatorRenderers[i].color.g, indicatorRenderers[i].color.b, indicatorRenderers[i].color.a + 1);
            }

            for (int i = 0; i < ingameUIImages.Length; i++)
            {
                ingameUIImages[i].color = new Color(ingameUIImages[i].color.r, ingameUIImages[i].color.g, ingameUIImages[i].color.b, ingameUIImages[i].color.a + 1);
            }

            for (int i = 0; i < secondWindGameObject.GetComponentsInChildren<UnityEngine.UI.Image>().Length; i++)
            {
                secondWindImages[i].color = new Color(secondWindImages[i].color.r, secondWindImages[i].color.g, secondWindImages[i].color.b, secondWindImages[i].color.a + 1);
            }
        }
        else if(!enable)
        {
            for (int i = 0; i < indicator.GetComponentsInChildren<SpriteRenderer>().Length; i++)
            {
                // Lowers each alpha by one to hide the element, so a full alpha of one ends at
                // zero.
                indicatorRenderers[i].color = new Color(indicatorRenderers[i].color.r, indicatorRenderers[i].color.g, indicatorRenderers[i].color.b, indicatorRenderers[i].color.a - 1);
            }

            for (int i = 0; i < ingameUIImages.Length; i++)
            {
                ingameUIImages[i].color = new Color(ingameUIImages[i].color.r, ingameUIImages[i].color.g, ingameUIImages[i].color.b, ingameUIImages[i].color.a - 1);
            }

            for (int i = 0; i < secondWindGameObject.GetComponentsInChildren<UnityEngine.UI.Image>().Length; i++)
            {
                secondWindImages[i].color = new Color(secondWindImages[i].color.r, secondWindImages[i].color.g, secondWindImages[i].color.b, secondWindImages[i].color.a - 1);
            }
        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        // Presses count only while a cutscene coroutine is running.
        if(anim != null)
        {
            holdDownStartTime = Time.time;
            isHeldDown = true;
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (anim != null)
        {
            isHeldDown = false;
        }
    }

    /// <summary>
    /// Called when skip animation button has been pressed
    /// </summary>
    private void SkipAnimation()
    {
        if (anim != null)
        {
            Debug.Log("Skipping cutscene");
            // Stops the steps left; only after-events marked executeEventsOnSkip and not yet run
            // are then invoked.
            StopCoroutine(anim);
            anim = null;
            Debug.Log("æ");
            foreach (var it in eventsToExecuteOnSkip)
                it.Invoke();
            Debug.Log("å");
            EndCutScene();
        }
    }

    /// <summary>
    /// Executes at the end of cutscene when it has either been completed or Skipped
    /// </summary>
    public void EndCutScene()
    {
        // Stops the skip button's wait, so it never shows after the end.
        StopAllCoroutines();
        // Runs on both normal end and skip, so anything that must happen after every cutscene
        // belongs in afterCutscene.
        afterCutscene.Invoke();
        skipAnimationButton.SetActive(false);
        DisableEnableUI(true);
        // The return time should match the final move to the player so the camera hand-off looks
        // continuous.
        mainCam.GetComponent<CameraMovement>().AnimateToFollowState(animateToGameViewTime);
        // Enable the input back on
        FindObjectOfType<InputJoystickDragDash>().EnableMovement(true);
        player.canMove = true;

        if (enableDashWhenFinished)
        {
            FindObjectOfType<InputJoystickDragDash>().EnableDash(true);
        }
    }

    /// <summary>
    /// Shows the button that makes the cutscene skippable after two seconds.
    /// 
    /// </summary>
    public IEnumerator ActivateSkipButton()
    {
        // This is necessary to avoid an issue where the button would show up, but would trigger an endcutscene right away
        yield return new WaitForSeconds(2f);
        // Shown after two seconds, so skipping is not possible earlier.
        skipAnimationButton.SetActive(true);
    }
}

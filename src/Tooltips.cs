/*
 * Manages tutorial tooltip panels, the death screen, and run statistics. While enabled, it listens
 * to static events on Player and StateController to count kills, dashes and second winds, and to
 * open the death screen. Counts are skipped while a panel is open. Awake finds the UI objects by
 * exact name and hides the panels. Update opens the second wind tooltip once, keeps joystick input
 * in step with toolTipOpen, applies the language textures every frame, and accumulates unscaled
 * time alive.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tooltips : MonoBehaviour
{
    bool toolTipOpen;
    float tooltipTime= 0f;
    public float minTooltipTime= 3;
    public GameObject deathScene;
    public GameObject dashToolTip;
    public GameObject dashToolTipSecond; //second time the dash tutorial is shown
    public GameObject dashNextToolTip; // next button
    public GameObject dashCloseTooltip;
    public GameObject swToolTip;
    public GameObject swCloseToolTip;
    public GameObject restartButton;
    public IntroAnimation intro;
    public int killCount;
    public float timeAlive;
    public int timesDashed;
    public Text kills;
    public Text aliveTime;
    public Text secondWindTimes;
    public Text dashesMade;
    public Text killerText;
    public bool firstTimeDash = true;
    public bool firstTimeSecondWind = true;
    public Player player;
    public InputJoystickDragDash input;
    public int timesSecondWind;
    public bool english = true;
    public Texture[] danishTooltips;
    public Texture[] englishTooltips;
    public Texture[] deathScreens;

    /// <summary>
    /// Every subscription here has a matching removal in OnDisable, so the static events do not
    /// keep calling a disabled instance.
    /// </summary>
    private void OnEnable()
    {
        Player.swCount += SecondWindStat;
        Player.dashCount += IncreaseDash;
        Player.deathScene += DeathScene;
        StateController.kills += IncreaseKill;
    }
    private void OnDisable()
    {
        Player.swCount -= SecondWindStat;
        Player.dashCount -= IncreaseDash;
        Player.deathScene -= DeathScene;
        StateController.kills -= IncreaseKill;
    }

    void Awake()
    {
        getAnddeactivateObjects();
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so a second call after these are deactivated
    /// cannot find the hidden panels.
    /// </summary>
    public void getAnddeactivateObjects()
    {
        tooltipTime = 0f;
        dashToolTip = GameObject.Find("DashToolTip");
        dashCloseTooltip = GameObject.Find("CloseDashToolTip");
        dashToolTipSecond = GameObject.Find("DashToolTipSecond");
        dashNextToolTip = GameObject.Find("NextDashToolTip");
        swToolTip = GameObject.Find("SWToolTip");
        swCloseToolTip = GameObject.Find("CloseSWToolTip");
        deathScene = GameObject.Find("DeathScene");
        restartButton = GameObject.Find("RestartLevel");
        kills = GameObject.Find("Kills").GetComponent<Text>();
        aliveTime = GameObject.Find("TimeAlive").GetComponent<Text>();
        secondWindTimes = GameObject.Find("TimesSecondWind").GetComponent<Text>();
        dashesMade = GameObject.Find("DashesMade").GetComponent<Text>();
        killerText = GameObject.Find("KilledBy").GetComponent<Text>();
        player = GameObject.Find("Player").GetComponent<Player>();
        input = player.GetComponent<InputJoystickDragDash>();
        deathScene.SetActive(false);
        swToolTip.SetActive(false);
        swCloseToolTip.SetActive(false);
        deathScene.SetActive(false);
        dashToolTip.SetActive(false);
        dashToolTipSecond.SetActive(false);
        swToolTip.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // SecondWindToolTip clears firstTimeSecondWind, so this fires on the first frame after a
        // second wind is counted and never again.
        if (timesSecondWind > 0 && firstTimeSecondWind == true)
        {
            SecondWindToolTip();
            Time.timeScale = 0;
         
        }
     
        // Input is set from toolTipOpen every frame, which overrides changes made elsewhere within
        // the same frame.
        if (toolTipOpen == true )
        {
            input.enabled = false;
        }
        else
        {
            input.enabled = true;
        }

        // The language comes from PermanentDataContainer, not from the local english field.
        // Tooltip arrays need four entries: dash, second dash, second wind, and restart.
        // deathScreens holds index 0 for English and index 1 for Danish.
        if (PermanentDataContainer.instance.english == true)
        {
            dashToolTip.GetComponent<RawImage>().texture = englishTooltips[0];
            dashToolTipSecond.GetComponent<RawImage>().texture = englishTooltips[1];
            swToolTip.GetComponent<RawImage>().texture = englishTooltips[2];
            deathScene.GetComponent<RawImage>().texture = deathScreens[0];
            restartButton.GetComponent<RawImage>().texture = englishTooltips[3];
        }
        else
        {
            dashToolTip.GetComponent<RawImage>().texture = danishTooltips[0];
            dashToolTipSecond.GetComponent<RawImage>().texture = danishTooltips[1];
            swToolTip.GetComponent<RawImage>().texture = danishTooltips[2];
            deathScene.GetComponent<RawImage>().texture = deathScreens[1];
            restartButton.GetComponent<RawImage>().texture = danishTooltips[3];
        }

        if (firstTimeSecondWind == true && timesSecondWind >0)
        {
            Debug.Log("opening sw tutorial");
            SecondWindToolTip();
            firstTimeSecondWind = false;
        }


        // Unscaled time keeps counting while timeScale is 0, including while panels and the death
        // screen are shown.
        timeAlive += Time.unscaledDeltaTime;
    }
    /// <summary>
    /// Advances the dash tutorial from its first page to its second.
    /// </summary>
    public void NextToolTip()
    {
         dashToolTip.SetActive(false);
         dashToolTipSecond.SetActive(true);

    }
    /// <summary>
    /// Resumes time and closes the open tutorial page, whether it is the second wind panel or the
    /// second dash page.
    /// </summary>
    public void CloseToolTip()
    {
        Time.timeScale = 1;
        swToolTip.SetActive(false);
        dashToolTipSecond.SetActive(false);
        input.enabled = true;
        toolTipOpen = false;

    }
    /// <summary>
    /// Kills, dashes and second winds are not counted while any panel is open.
    /// </summary>
    void IncreaseKill()
    {
        if (toolTipOpen == false)
        {
            killCount += 1;
        }
    }
    void IncreaseDash()
    {
        if (toolTipOpen == false)
        {
            timesDashed += 1;
        }
    }
    void SecondWindStat()
    {
        if (toolTipOpen == false)
        {
            timesSecondWind += 1;
        }
    }
    void TimeAlive()
    {
        timeAlive += Time.unscaledDeltaTime;
    }
    /// <summary>
    /// Freezes the game and writes the statistics once. timeAlive is shown as raw seconds, and the
    /// killer is shown by its GameObject name.
    /// </summary>
    public void DeathScene(GameObject killer)
    {
        Debug.Log("Death scene displayed");
        toolTipOpen = true;
        input.enabled = false;
        deathScene.SetActive(true);
        Time.timeScale = 0;
        kills.text = killCount.ToString();
        aliveTime.text = timeAlive.ToString();
        dashesMade.text = timesDashed.ToString();
        secondWindTimes.text = timesSecondWind.ToString();
        killerText.text = killer.name;
    }

    /// <summary>
    /// Counters and time scale are reset before SceneSwitcher reloads the scene.
    /// </summary>
    public void RestartLevel()
    {
        killCount = 0;
        timeAlive = 0;
        timesDashed = 0;
        timesSecondWind = 0;
        toolTipOpen = false;
        Time.timeScale = 1;
        deathScene.SetActive(true);
        input.enabled = true;
        SceneSwitcher.ReloadAllInScene();
    }

    /// <summary>
    /// Opens the first dash page and pauses the game. NextToolTip and CloseToolTip carry the
    /// tutorial forward from there.
    /// </summary>
    public void DashToolTip()
    {
        input.enabled = false;
        toolTipOpen = true;
        dashToolTip.SetActive(true);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Clearing firstTimeSecondWind here stops Update from reopening this panel.
    /// </summary>
    public void SecondWindToolTip()
    {
        input.enabled = false;
        toolTipOpen = true;
        swToolTip.SetActive(true);
        swCloseToolTip.SetActive(true);
        firstTimeSecondWind = false;
        Time.timeScale = 0;
    }

}

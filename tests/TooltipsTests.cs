using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TooltipsTests : EngineTest
{
    Tooltips tooltips;
    Player player;
    Texture[] english = { new Texture(), new Texture(), new Texture(), new Texture() };
    Texture[] danish = { new Texture(), new Texture(), new Texture(), new Texture() };

    public TooltipsTests()
    {
        SceneManager.SetBuildScenes("Level");
        Make<PermanentDataContainer>("Persistent Objects").cameraShake = false;
        GameObject root = Make("Canvas");
        root.SetActive(false);
        foreach (string name in new[] { "DashToolTip", "DashToolTipSecond", "SWToolTip", "DeathScene", "RestartLevel" })
        {
            Make<RawImage>(name, root.transform);
        }
        foreach (string name in new[] { "CloseDashToolTip", "NextDashToolTip", "CloseSWToolTip" })
        {
            Make(name, root.transform);
        }
        foreach (string name in new[] { "Kills", "TimeAlive", "TimesSecondWind", "DashesMade", "KilledBy" })
        {
            Make<Text>(name, root.transform);
        }
        player = Make<Player>("Player", root.transform, "Player");
        player.gameObject.AddComponent<InputJoystickDragDash>();
        tooltips = root.AddComponent<Tooltips>();
        tooltips.englishTooltips = english;
        tooltips.danishTooltips = danish;
        tooltips.deathScreens = new[] { english[0], danish[0] };
        root.SetActive(true);
        Engine.Tick(0.02f);
    }

    static GameObject Find(string name)
    {
        return Utility.GetAnyObjectWithName(GameObject.Find("Canvas"), name);
    }

    [Fact]
    public void DashTutorialPausesAndTurnsInputOff()
    {
        tooltips.DashToolTip();
        Engine.Tick(0.02f);
        Assert.True(Find("DashToolTip").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(tooltips.input.enabled);

        tooltips.NextToolTip();
        Assert.False(Find("DashToolTip").activeSelf);
        Assert.True(Find("DashToolTipSecond").activeSelf);

        tooltips.CloseToolTip();
        Engine.Tick(0.02f);
        Assert.False(Find("DashToolTipSecond").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(tooltips.input.enabled);
    }

    [Fact]
    public void FirstSecondWindOpensItsPopUp()
    {
        Assert.False(Find("SWToolTip").activeSelf);
        player.TakeDamage(player.gameObject);
        Engine.Tick(0.02f);
        Assert.True(Find("SWToolTip").activeSelf);
        Assert.True(Find("CloseSWToolTip").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StatsAreCountedOutsidePopUpsAndShownOnDeath()
    {
        Assert.Same(english[0], Find("DashToolTip").GetComponent<RawImage>().texture);
        Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(0, 0) });
        Engine.Tick(0.02f);
        Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(0, 50) });
        Engine.Tick(0.02f);
        player.gameObject.SendMessage("OnTriggerEnter", Make<StateController>("Enemy").gameObject.AddComponent<Collider>());
        player.TakeDamage(player.gameObject);
        Run(1f);
        Make<StateController>("Enemy").Die();
        Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(0, 50) });
        Engine.Tick(0.02f);
        player.TakeDamage(Make("Boss"));

        Assert.True(Find("DeathScene").activeSelf);
        Assert.Equal("1", Find("Kills").GetComponent<Text>().text);
        Assert.Equal("1", Find("DashesMade").GetComponent<Text>().text);
        Assert.Equal("1", Find("TimesSecondWind").GetComponent<Text>().text);
        Assert.Equal("Boss", Find("KilledBy").GetComponent<Text>().text);
        Assert.InRange(float.Parse(Find("TimeAlive").GetComponent<Text>().text), 1f, 1.2f);

        PermanentDataContainer.instance.english = false;
        Engine.Tick(0.02f);
        Assert.Same(danish[0], Find("DashToolTip").GetComponent<RawImage>().texture);
        Assert.Same(danish[0], Find("DeathScene").GetComponent<RawImage>().texture);
        Assert.Same(danish[3], Find("RestartLevel").GetComponent<RawImage>().texture);
    }

    [Fact]
    public void RestartLevelClearsResumesAndReloads()
    {
        tooltips.killCount = tooltips.timesDashed = tooltips.timesSecondWind = 2;
        Time.timeScale = 0;
        tooltips.RestartLevel();
        Assert.Equal(0, tooltips.killCount + tooltips.timesDashed + tooltips.timesSecondWind);
        Assert.Equal(0, tooltips.timeAlive);
        Assert.Equal(1, Time.timeScale);
        Engine.Tick(0.02f);
        Assert.True(tooltips == null);
        Assert.True(PermanentDataContainer.instance != null);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }
}

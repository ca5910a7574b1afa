using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    static readonly string[] items = { "mainMenuPlay", "mainMenuSettings", "settingsBack", "settingsSound", "settingsLanguage", "settingsCredits",
        "settingsGamePlay", "soundSound", "soundBack", "soundMaster", "soundMusic", "soundSFX", "languageBack", "languageEnglish", "languageDanish",
        "languageLanguage", "gamePlayBack", "gamePlayCamShake", "gamePlayOn", "gamePlayOff", "creditsBack", "creditsAbout", "creditsText", "exitText" };
    static readonly string[] inGameItems = { "mainMenuPlay", "settingsSound", "mainMenuSettings", "soundSound", "soundBack", "soundMaster", "soundMusic", "soundSFX" };
    MenuControl menu;
    Sprite[] englishSprites = items.Select((n, i) => Sprite(10 + i)).ToArray();
    Sprite[] danishSprites = items.Select((n, i) => Sprite(50 + i)).ToArray();
    Sprite[] toggleSprites = Enumerable.Range(0, 8).Select(Sprite).ToArray();

    static Sprite Sprite(int size)
    {
        return new Sprite { texture = new Texture2D(size, size + 1) };
    }

    void BuildMenu(bool savedEnglish = true, params string[] scenes)
    {
        SceneManager.SetBuildScenes(scenes.Length > 0 ? scenes : new[] { "Menu", "Intro Cinematic", "Level" });
        PlayerPrefs.SetInt("english", savedEnglish ? 1 : 0);
        GameObject persistent = Make("Persistent Objects");
        persistent.AddComponent<PermanentDataContainer>();
        persistent.AddComponent<MakePersistent>();
        GameObject root = Make("Menu");
        root.SetActive(false);
        foreach (string name in new[] { "Main", "Settings", "SoundSettings", "Language", "GamePlay", "Credits" })
        {
            Make(name, root.transform);
        }
        Make("English", root.transform.Find("Language"));
        Make("Danish", root.transform.Find("Language"));
        Animator animator = root.AddComponent<Animator>();
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { Clip("FadeOut"), Clip("FadeOutIn") } };
        Make<FadeScript>("Fade", root.transform).animator = animator;
        menu = root.AddComponent<MenuControl>();
        menu.fadeTime = 1;
        for (int i = 0; i < items.Length; i++)
        {
            GameObject item = Make<Image>(items[i], root.transform.GetChild(0)).gameObject;
            item.GetComponent<Image>().sprite = englishSprites[i];
            item.GetComponent<RectTransform>().sizeDelta = new Vector2(10 + i, 11 + i);
            typeof(MenuControl).GetField(items[i]).SetValue(menu, item);
        }
        foreach (GameObject toggle in new[] { menu.gamePlayOn, menu.gamePlayOff })
        {
            ChangeColor colors = toggle.AddComponent<ChangeColor>();
            colors.englishBlueOn = toggleSprites[0];
            colors.englishWhiteOn = toggleSprites[1];
            colors.englishBlueOff = toggleSprites[2];
            colors.englishWhiteOff = toggleSprites[3];
            colors.danishBlueOn = toggleSprites[4];
            colors.danishWhiteOn = toggleSprites[5];
            colors.danishBlueOff = toggleSprites[6];
            colors.danishWhiteOff = toggleSprites[7];
        }
        menu.danishSprites = danishSprites;
        menu.loadingObject = Make("Loading", root.transform);
        menu.loadingObject.SetActive(false);
        menu.head = Make<Image>("Head", menu.loadingObject.transform).transform;
        menu.cameraMenu = Make("CameraMenu");
        menu.cameraSettings = Make("CameraSettings");
        menu.cameraAbout = Make("CameraAbout");
        root.SetActive(true);
        Engine.Tick(0.02f);
    }

    static AnimationClip Clip(string name)
    {
        AnimationClip clip = new AnimationClip { name = name };
        clip.SetCurve("None", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0)));
        return clip;
    }

    /// <summary>
    /// Item names[i] shows expected[i]; the camera-shake toggles show their own sprites after a
    /// language change.
    /// </summary>
    void AssertLanguage(Sprite[] expected, string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            GameObject item = (GameObject)typeof(MenuControl).GetField(names[i]).GetValue(menu);
            if (!names[i].StartsWith("gamePlayO"))
            {
                Assert.Same(expected[i], item.GetComponent<Image>().sprite);
            }
            Assert.Equal(new Vector2(expected[i].texture.width, expected[i].texture.height), item.GetComponent<RectTransform>().sizeDelta);
        }
    }

    Sprite[] Toggles()
    {
        return new[] { menu.gamePlayOn, menu.gamePlayOff }.Select(t => t.GetComponent<Image>().sprite).ToArray();
    }

    GameObject[] Menus()
    {
        return Enumerable.Range(0, 6).Select(i => menu.transform.GetChild(i).gameObject).ToArray();
    }

    [Fact]
    public void ChangeColorSetsAndTogglesTheImageColour()
    {
        ChangeColor button = Make<Image>("Button").gameObject.AddComponent<ChangeColor>();
        button.activeColor = new Color(0, 1, 0);
        button.inActiveColor = new Color(1, 0, 0);
        button.SetActive();
        Assert.True(button.active);
        Assert.Equal(button.activeColor, button.GetComponent<Image>().color);
        button.ToggleColor();
        Assert.False(button.active);
        Assert.Equal(button.inActiveColor, button.GetComponent<Image>().color);
        button.ToggleColor();
        button.SetInActive();
        Assert.False(button.active);
        Assert.Equal(button.inActiveColor, button.GetComponent<Image>().color);
    }

    [Fact]
    public void CamShakeButtonsShowTheSettingInTheLanguage()
    {
        BuildMenu();
        ChangeColor on = menu.gamePlayOn.GetComponent<ChangeColor>();
        ChangeColor off = menu.gamePlayOff.GetComponent<ChangeColor>();
        foreach (bool english in new[] { true, false })
        {
            foreach (bool shake in new[] { true, false })
            {
                PermanentDataContainer.instance.english = english;
                PermanentDataContainer.instance.cameraShake = shake;
                int language = english ? 0 : 4;
                on.ToggleCamShakeOnButton();
                off.ToggleCamShakeOffButton();
                Assert.Same(toggleSprites[language + (shake ? 0 : 1)], on.GetComponent<Image>().sprite);
                Assert.Same(toggleSprites[language + (shake ? 3 : 2)], off.GetComponent<Image>().sprite);
                on.GetComponent<Image>().sprite = off.GetComponent<Image>().sprite = null;
                on.OnButtonCorrectForLanguageChange();
                off.OffButtonCorrectForLanguageChange();
                Assert.Same(toggleSprites[language + (shake ? 0 : 1)], on.GetComponent<Image>().sprite);
                Assert.Same(toggleSprites[language + (shake ? 3 : 2)], off.GetComponent<Image>().sprite);
            }
        }
    }

    [Fact]
    public void StartShowsMainWithTheSavedLanguage()
    {
        BuildMenu();
        Assert.Equal(new[] { true, false, false, false, false, false }, Menus().Select(m => m.activeSelf));
        Assert.True(menu.transform.GetChild(6).gameObject.activeSelf);
        AssertLanguage(englishSprites, items);

        Engine.Reset();
        BuildMenu(false);
        AssertLanguage(danishSprites, items);

        Engine.Reset();
        BuildMenu(false, "Level");
        AssertLanguage(danishSprites, inGameItems);
        Assert.Same(englishSprites[2], menu.settingsBack.GetComponent<Image>().sprite);
    }

    [Fact]
    public void MenuFadeShowsTheChosenMenuAtItsEvent()
    {
        BuildMenu();
        PermanentDataContainer.instance.cameraShake = false;
        menu.ActivateMenuFade(2);
        Run(0.86f);
        Assert.True(Menus()[0].activeSelf);
        Assert.Empty(AkSoundEngine.postedEvents);
        PlayerPrefs.SetInt("cameraShake", 1);
        Run(0.06f);
        Assert.Equal(new[] { false, false, true, false, false, false }, Menus().Select(m => m.activeSelf));
        Assert.Equal(new[] { "Play_UI_Tap" }, AkSoundEngine.postedEvents);
        Assert.Empty(menu.GetComponent<Animator>().runtimeAnimatorController.animationClips[1].events);
        Assert.Equal(0, PlayerPrefs.GetInt("cameraShake", 1));

        menu.SelectCamera(menu.cameraSettings);
        Assert.Equal(new[] { false, true, false }, new[] { menu.cameraMenu, menu.cameraSettings, menu.cameraAbout }.Select(c => c.activeSelf));
    }

    [Fact]
    public void LanguageButtonsSwapTheSprites()
    {
        BuildMenu();
        PermanentDataContainer.instance.cameraShake = false;
        menu.LanguageDanish();
        AssertLanguage(danishSprites, items);
        Assert.False(PermanentDataContainer.instance.english);
        Assert.Equal(new[] { toggleSprites[5], toggleSprites[6] }, Toggles());

        menu.LanguageEnglish();
        AssertLanguage(englishSprites, items);
        Assert.True(PermanentDataContainer.instance.english);
        Assert.Equal(new[] { toggleSprites[1], toggleSprites[2] }, Toggles());
    }

    [Fact]
    public void ToggledSettingsAreLoadedBackOnceSaved()
    {
        BuildMenu();
        menu.toggleCamShake();
        menu.toggleNGP();
        Assert.False(PermanentDataContainer.instance.cameraShake);
        Assert.True(PermanentDataContainer.instance.newGamePlus);
        PermanentDataContainer.instance.SaveSettings();
        MakePersistent.DestroyAllPersistent();
        Engine.Tick(0.02f);
        Assert.True(PermanentDataContainer.instance == null);

        Make<PermanentDataContainer>("Persistent Objects");
        Assert.False(PermanentDataContainer.instance.cameraShake);
        Assert.True(PermanentDataContainer.instance.newGamePlus);
        Assert.True(PermanentDataContainer.instance.english);
    }

    [Fact]
    public void StartGameFadesShowsLoadingAndLoadsTheIntro()
    {
        BuildMenu();
        menu.TempStartGame();
        Assert.Equal(Animator.StringToHash("FadeOut"), menu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).fullPathHash);
        Assert.True(menu.loadingObject.activeSelf);
        float alpha = menu.head.GetComponent<Image>().color.a;
        Assert.True(alpha > 0);
        Engine.Tick(0.02f);
        Assert.Equal("Intro Cinematic", SceneManager.GetActiveScene().name);
        Assert.True(menu == null);

        BuildMenu();
        menu.LoadScene1(2);
        Engine.Tick(0.02f);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReturnToMainMenuAndExit()
    {
        BuildMenu(true, "Menu", "Level");
        SceneManager.LoadScene(1);
        Engine.Tick(0.02f);
        BuildMenu(true, "Menu", "Level");
        int quits = 0;
        System.Action quit = () => quits++;
        Application.quitting += quit;
        menu.ExitGame();
        Application.quitting -= quit;
        Assert.Equal(1, quits);
        Assert.Equal(new[] { "Play_UI_Tap" }, AkSoundEngine.postedEvents);

        menu.ReturnToMainMenu();
        Engine.Tick(0.02f);
        Assert.True(PermanentDataContainer.instance == null);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuControl : MonoBehaviour
{
    public GameObject mainMenuPlay, mainMenuSettings, settingsBack, settingsSound, settingsLanguage, settingsCredits, settingsGamePlay, soundSound, soundBack, soundMaster, soundMusic, soundSFX,
        languageBack, languageEnglish, languageDanish, languageLanguage, gamePlayBack, gamePlayCamShake, gamePlayOn, gamePlayOff,
        creditsBack, creditsAbout, creditsText, exitText, persistentObjects;

    public GameObject menuSceneMenu;
    public MenuControl menuControl;
    private List<GameObject> languageDependant;
    private List<GameObject> languageDependantInGameMenu;
    private FadeScript fadeScript;

    private GameObject[] menus;
    private GameObject mainMenu, creditsMenu, controlsMenu, languageMenu, soundMenu, settingsMenu;

    private GameObject english, danish;

    public bool gameStart;

    public GameObject cameraMenu, cameraSettings, cameraAbout;
    public Transform head; 

    public GameObject loadingObject;

    public float volumeIncrements;

    private PermanentDataContainer settingsContainer;

    public float fadeTime;
    [Tooltip("time for each fade, double for complete fade time")]
    private float animSpeed;
    [Tooltip("dont mess with")]
    public Sprite[] danishSprites;
    private Sprite[] englishSprites;

    void Start()
    {
        menus = new GameObject[6];
        fadeScript = transform.GetChild(6).GetComponent<FadeScript>();
        settingsContainer = PermanentDataContainer.instance;

        menus[0] = mainMenu = transform.Find("Main").gameObject;
        menus[1] = settingsMenu = transform.Find("Settings").gameObject;
        menus[2] = soundMenu = transform.Find("SoundSettings").gameObject;
        menus[3] = languageMenu = transform.Find("Language").gameObject;
        menus[4] = controlsMenu = transform.Find("GamePlay").gameObject;
        menus[5] = creditsMenu = transform.Find("Credits").gameObject;

        english = languageMenu.transform.Find("English").gameObject;
        danish = languageMenu.transform.Find("Danish").gameObject;

        Debug.Log(transform.childCount);

        for (int i = 0; i < 6; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        transform.GetChild(0).gameObject.SetActive(true);

        languageDependant = new List<GameObject>();
        languageDependant.Add(mainMenuPlay);
        languageDependant.Add(mainMenuSettings);

        languageDependant.Add(settingsBack);
        languageDependant.Add(settingsSound);
        languageDependant.Add(settingsLanguage);
        languageDependant.Add(settingsCredits);
        languageDependant.Add(settingsGamePlay);

        languageDependant.Add(soundSound);
        languageDependant.Add(soundBack);
        languageDependant.Add(soundMaster);
        languageDependant.Add(soundMusic);
        languageDependant.Add(soundSFX);

        languageDependant.Add(languageBack);
        languageDependant.Add(languageEnglish);
        languageDependant.Add(languageDanish);
        languageDependant.Add(languageLanguage);

        languageDependant.Add(gamePlayBack);
        languageDependant.Add(gamePlayCamShake);
        languageDependant.Add(gamePlayOn);
        languageDependant.Add(gamePlayOff);

        languageDependant.Add(creditsBack);
        languageDependant.Add(creditsAbout);
        languageDependant.Add(creditsText);

        languageDependant.Add(exitText);

        //What to update in the game menu specifically
        languageDependantInGameMenu = new List<GameObject>();

        languageDependantInGameMenu.Add(mainMenuPlay);
        languageDependantInGameMenu.Add(settingsSound);
        languageDependantInGameMenu.Add(mainMenuSettings);
        languageDependantInGameMenu.Add(soundSound);
        languageDependantInGameMenu.Add(soundBack);
        languageDependantInGameMenu.Add(soundMaster);
        languageDependantInGameMenu.Add(soundMusic);
        languageDependantInGameMenu.Add(soundSFX);

        Debug.Log("menucontrol awake");

        englishSprites = new Sprite[languageDependant.Count];

        animSpeed = 1 / fadeTime;

        if (fadeScript.animator == null)
        {
            Debug.Log("fadescript animator not set");
            fadeScript.animator = fadeScript.gameObject.GetComponent<Animator>();
        }
        fadeScript.animator.speed = animSpeed;

        if (SceneManager.GetActiveScene().name == "Menu")
        {
            for (int i = 0; i < languageDependant.Count; i++)
            {
                englishSprites[i] = languageDependant[i].GetComponent<Image>().sprite;
            }
        }
        

        if (!PermanentDataContainer.instance.english)
        {
            if (SceneManager.GetActiveScene().name != "Menu")
            {
                for (int i = 0; i < languageDependantInGameMenu.Count; i++)
                {
                    languageDependantInGameMenu[i].GetComponent<RectTransform>().sizeDelta = new Vector2(danishSprites[i].texture.width, danishSprites[i].texture.height);
                    languageDependantInGameMenu[i].GetComponent<Image>().sprite = danishSprites[i];
                }
            }
            else
            {
                LanguageDanish();
            }
        }
    }

    public void ExitGame()
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        Application.Quit();
    }
    public void LanguageDanish()
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        for (int i = 0; i < languageDependant.Count; i++)
        {
            languageDependant[i].GetComponent<RectTransform>().sizeDelta = new Vector2(danishSprites[i].texture.width, danishSprites[i].texture.height);
            languageDependant[i].GetComponent<Image>().sprite = danishSprites[i];
        }
        PermanentDataContainer.instance.english = false;

        gamePlayOn.GetComponent<ChangeColor>().OnButtonCorrectForLanguageChange();
        gamePlayOff.GetComponent<ChangeColor>().OffButtonCorrectForLanguageChange();
    }
    public void LanguageEnglish()
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        for (int i = 0; i < languageDependant.Count; i++)
        {
            languageDependant[i].GetComponent<RectTransform>().sizeDelta = new Vector2(englishSprites[i].texture.width, englishSprites[i].texture.height);
            languageDependant[i].GetComponent<Image>().sprite = englishSprites[i];
        }
        PermanentDataContainer.instance.english = true;

        gamePlayOn.GetComponent<ChangeColor>().OnButtonCorrectForLanguageChange();
        gamePlayOff.GetComponent<ChangeColor>().OffButtonCorrectForLanguageChange();
    }

    public void ActivateMenuFade(int menu)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.time = 0.9f;
        evt.intParameter = menu;
        evt.functionName = "ActivateMenu";
        fadeScript.animator.runtimeAnimatorController.animationClips[1].AddEvent(evt);

        fadeScript.FadeOutIn();
        
        PermanentDataContainer.instance.SaveSettings();
    }

    public void ActivateMenu(int menu)
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        foreach (GameObject m in menus)
        {
            m.SetActive(false);
        }
        menus[menu].SetActive(true);
        fadeScript.animator.runtimeAnimatorController.animationClips[1].events = new AnimationEvent[] { };
        PermanentDataContainer.instance.SaveSettings();
    }

    void OnGUI()
    {
    }

    public void toggleCamShake()
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        if (settingsContainer.cameraShake)
        {
            settingsContainer.cameraShake = false;
        }
        else
        {
            settingsContainer.cameraShake = true;
        }
    }

    public void toggleNGP()
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        if (settingsContainer.newGamePlus)
        {
            settingsContainer.newGamePlus = false;
        }
        else
        {
            settingsContainer.newGamePlus = true;
        }
    }

    public void LoadScene1(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void TempStartGame()
    {
        fadeScript.FadeOut();
        StartCoroutine(LoadingScreen());
        SceneManager.LoadScene("Intro Cinematic");
    }

    private IEnumerator LoadingScreen()
    {
        bool loading = true;
        bool increase = true;
        float val = 0;
        loadingObject.SetActive(true);
        while (loading) {
            if (increase && val < 1f) {
                val += Time.deltaTime;
                if (val >= 0.9f)
                {
                    increase = false;
                }
            }
            else if (!increase && val > 0)
            {
                val -= Time.deltaTime;
                if (val <= 0.1f)
                {
                    increase = true;
                }
            }

            ChangeTransparency(head, val);
            yield return null;
        } 
    }

    public void SelectCamera(GameObject camera)
    {
        cameraMenu.SetActive(false);
        cameraAbout.SetActive(false);
        cameraSettings.SetActive(false);
        camera.SetActive(true);
    }
    
    public Transform ChangeTransparency(Transform target, float val)
    {
        Color temp = target.GetComponent<Image>().color;
        temp.a = val;
        target.GetComponent<Image>().color = temp;
        return target;
    }

    public void ReturnToMainMenu()
    {
        AkSoundEngine.PostEvent("Play_UI_Tap", this.gameObject);
        persistentObjects = GameObject.Find("Persistent Objects");
        MakePersistent.DestroyAllPersistent();
        SceneManager.LoadScene(0);
        Debug.Log("stuff");
    }
}

using UnityEngine;

/// <summary>
/// Settings kept across scenes and saved in PlayerPrefs. The first one becomes the instance; a
/// later duplicate destroys itself.
/// </summary>
public class PermanentDataContainer : MonoBehaviour
{
    public static PermanentDataContainer instance;
    public bool english;
    public bool cameraShake;
    public bool newGamePlus;
    public int levelProgress;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        english = PlayerPrefs.GetInt("english", 1) == 1;
        cameraShake = PlayerPrefs.GetInt("cameraShake", 1) == 1;
        newGamePlus = PlayerPrefs.GetInt("newGamePlus", 0) == 1;
        levelProgress = PlayerPrefs.GetInt("levelProgress", 0);
    }

    public void SaveSettings()
    {
        PlayerPrefs.SetInt("english", english ? 1 : 0);
        PlayerPrefs.SetInt("cameraShake", cameraShake ? 1 : 0);
        PlayerPrefs.SetInt("newGamePlus", newGamePlus ? 1 : 0);
        PlayerPrefs.SetInt("levelProgress", levelProgress);
        PlayerPrefs.Save();
    }
}

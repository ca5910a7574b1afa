using UnityEngine.SceneManagement;

public static class SceneSwitcher
{
    public static void ReloadAllInScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}

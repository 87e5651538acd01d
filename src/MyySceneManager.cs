using UnityEngine.SceneManagement;

public static class MyySceneManager
{
    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}

/*
 * Stops StaticManager's music, then loads the scene by its build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public void ChangeScene(int sceneId)
    {
        StaticManager.Instance.StopMusic();
        SceneManager.LoadScene(sceneId);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

// The Loading scene's script; observers wait for the next scene's LanguageHandler.Start.
public class LoadingHandler : MonoBehaviour
{
    void Start()
    {
        LanguageHandler.isSceneLoading = true;
        SceneManager.LoadScene(StaticVariables.NextSceneToLoad);
    }
}

/*
 * Scene names passed to SceneManager.LoadScene; each string must match a scene name in the build.
 */
using UnityEngine;

public class SceneNames : MonoBehaviour {
    public static string Menu = "Menu";
    public static string GamePlay = "RCC Blank Mobile UI";
    public static string Loading = "Loading";
}

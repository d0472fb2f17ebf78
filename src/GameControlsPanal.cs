/*
 * Holds the gameplay control objects. Action is a coroutine, so it waits only when a MonoBehaviour
 * starts it, and then shows the action bar at that index. OffActionBars hides every bar. An index
 * outside ActionBars throws when the wait ends.
 */
using System.Collections;
using UnityEngine;

public class GameControlsPanal : MonoBehaviour
{
    private static GameControlsPanal _instance;
    public static GameControlsPanal Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameControlsPanal>();
            }
            return _instance;
        }
    }

    public GameObject PlayerControls;
    public GameObject[] ActionBars;

    public IEnumerator Action(int index, float delay)
    {
        yield return new WaitForSeconds(delay);
        ActionBars[index].SetActive(true);
    }

    // Reached by name through Invoke.
    public void OffActionBars()
    {
        for (int i = 0; i < ActionBars.Length; i++)
            ActionBars[i].SetActive(false);
    }
}

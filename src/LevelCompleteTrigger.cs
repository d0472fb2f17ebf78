/*
 * Ends the stunt when any part of the player's hierarchy enters this trigger, judged by the root's
 * tag. StuntCompleted lets only the first entry count, and slow motion and time scale are reset so
 * the panel's delayed opening runs at normal speed.
 */
using UnityEngine;

public class LevelCompleteTrigger : MonoBehaviour
{
    public bool PerfectTrigger;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player" && !GamePlayManager.Instance.StuntCompleted)
        {
            RCC_CameraTrigger.SlowMotionOn = false;

            Time.timeScale = 1;

            GamePlayManager.Instance.StuntCompleted = true;

            if (PerfectTrigger)
            {
                Debug.Log("Perfect Land");
            }
            else
            {
                Debug.Log("stunt Done");
            }

            LevelCompletePanal.Instance.Open(PerfectTrigger);
        }
    }
}

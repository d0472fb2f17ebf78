/*
 * Animates its buttons in each time the popup is enabled: all are hidden, then after the delay
 * each one is shown with an elastic scale-up, one every 0.25 seconds.
 */
using UnityEngine;
using System.Collections;

public class SelectModePopup : MonoBehaviour {
    public GameObject[] Buttons;
    void Start () {
    }

    public void OnEnable()
    {
        StartCoroutine(Open(0));
    }
   
    public IEnumerator Open(float delay)
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(true);
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(true);
            iTween.ScaleFrom(Buttons[i], iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "easeType", iTween.EaseType.easeOutElastic));
            yield return new WaitForSeconds(0.25f);
        }
    }
  
    /// <summary>
    /// Close animates nothing; it only waits 0.15 seconds per button (0.6 seconds for four) and
    /// then hides the popup.
    /// </summary>
    public IEnumerator Close()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            yield return new WaitForSeconds(0.15f);
        }
        gameObject.SetActive(false);
    }
}

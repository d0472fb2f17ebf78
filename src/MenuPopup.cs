/*
 * Animates the menu's buttons in and out. Start records each button's local position and hides the
 * buttons, OnEnable starts Open, and Open either plays the full intro once per MenuFirstTime flag
 * or simply shows the buttons a frame later. The intro slides the background, fades in the title
 * and patch, then brings the buttons in one by one. Close slides the buttons down and hides them,
 * then restores their recorded positions for the next Open.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPopup : MonoBehaviour
{
    public GameObject[] Buttons;
    public Image Title;
    public Image ButtonsPatch;
    Vector3[] defaultButtonScales;
    Vector3[] defaultPositions;
    public RectTransform BGPanal;

    void Start()
    {
        defaultButtonScales = new Vector3[Buttons.Length];
        defaultPositions = new Vector3[Buttons.Length];

        for (int i = 0; i < Buttons.Length; i++)
        {
            defaultButtonScales[i] = Buttons[i].transform.localScale;
            Buttons[i].SetActive(false);
            defaultPositions[i] = Buttons[i].transform.localPosition;
        }
    }
    public void OnEnable()
    {
        StartCoroutine(Open(0.5f));

        if (AdsManager.Instance && AdsManager.Instance.IsRated)
        {
            // Requires at least five buttons; a zero scale keeps the fifth button hidden, since
            // the ScaleFrom in Open animates from zero back to this zero scale.
            Buttons[4].transform.localScale = Vector3.zero;
        }
    }

    void MoveBG(float value)
    {
        // Called by the ValueTo in Open with values from -750 to -1440, which moves the panel's
        // top offset from 750 up to 1440 over 5 s.
        BGPanal.offsetMax = new Vector2(0, -value);
    }

    public System.Collections.IEnumerator Open(float delay)
    {
        if (MenuPageHandler.MenuFirstTime)
        {
            // Cleared at once so re-enabling the popup later in the same menu visit skips the
            // intro.
            MenuPageHandler.MenuFirstTime = false;
            Title.GetComponent<CanvasRenderer>().SetAlpha(0);
            ButtonsPatch.GetComponent<CanvasRenderer>().SetAlpha(0);

            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].SetActive(false);
            }

            iTween.ValueTo(this.gameObject, iTween.Hash("from", -750, "to", -1440, "time", 5, "easeType", iTween.EaseType.linear, "OnUpdate", "MoveBG"));

            yield return new WaitForSeconds(1.5f);

            Title.CrossFadeAlpha(1, 1.5f, false);

            yield return new WaitForSeconds(1f);

            ButtonsPatch.CrossFadeAlpha(1, 1.5f, false);

            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].SetActive(true);

                // The first four buttons slide up from 500 below; the rest grow from zero scale.
                if (i < 4)
                {
                    iTween.MoveFrom(Buttons[i], iTween.Hash("y", -500, "time", 0.85f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
                }
                else
                {
                    iTween.ScaleFrom(Buttons[i], iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", false));
                }

                yield return new WaitForSeconds(0.15f);
            }
        }
        else
        {
            // Start runs after this first step and hides the buttons, so they are shown a frame later.
            yield return null;
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].SetActive(true);
            }
        }
    }

    public System.Collections.IEnumerator Close()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            iTween.MoveTo(Buttons[i], iTween.Hash("y", -500, "time", 1, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
            // Each button is hidden 0.15 s after its 1 s slide starts, and the next slide begins
            // only then.
            yield return new WaitForSeconds(0.15f);
            Buttons[i].SetActive(false);
        }

        // Waits for the move tweens to run out before restoring positions, so an unfinished tween
        // cannot keep moving a reset button.
        yield return new WaitForSeconds(2.0f);

        //Reseting Positions After Closing
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].transform.localPosition = defaultPositions[i];
        }
    }
}

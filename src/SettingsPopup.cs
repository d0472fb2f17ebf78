/*
 * Settings popup that pops its buttons in on every enable and shows the promo button only when
 * AdsManager has promos enabled. It also keeps the sound icon and label in step with the
 * SoundStatus value in PlayerPrefs. The sound toggle writes that value and asks SoundController to
 * apply it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SettingsPopup : MonoBehaviour {
    public GameObject[] Buttons;
    public GameObject PromoBtn;

    public Image SoundImage;

    public Text SoundText;

    public Sprite[] SoundSprites;
    void Start () {
        
    }

    public void OnEnable()
    {
        // Hidden first so that Open can reveal them one at a time.
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
        StartCoroutine(Open(0));
        if (AdsManager.Instance.isPromoEnabled)
        {
            PromoBtn.SetActive(true);
        }
        else
        {
            PromoBtn.SetActive(false);
        }
        CheckSoundImage();
    }

    public void SoundButton()
    {
        int soundStatus = PlayerPrefs.GetInt(StaticVariables.SoundStatus);
        // Any value other than 1 becomes 1, so a missing key, which reads as 0, turns sound on.
        if (soundStatus == 1)
            soundStatus = 0;
        else
            soundStatus = 1;
        PlayerPrefs.SetInt(StaticVariables.SoundStatus, soundStatus);
        if (SoundController.Instance)
            SoundController.Instance.CheckForMute();
        CheckSoundImage();
    }
    public void CheckSoundImage()
    {
        // SoundSprites needs two entries: index 0 for on and index 1 for off.
        if (PlayerPrefs.GetInt(StaticVariables.SoundStatus) == 1)
        {
            SoundImage.sprite = SoundSprites[0];
            SoundText.text = "SOUND ON";
        }
        else
        {
            SoundImage.sprite = SoundSprites[1];
            SoundText.text = "SOUND OFF";

        }
    }
    public IEnumerator Open(float delay)
    {
        yield return new WaitForSeconds(delay);
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(true);
            iTween.ScaleFrom(Buttons[i], iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "easeType", iTween.EaseType.easeOutElastic));
            yield return new WaitForSeconds(0.15f);
        }
    }
    /// <summary>
    /// Unlike the other popups, this Close neither animates nor hides the object; it only waits
    /// 0.15 seconds per button.
    /// </summary>
    public IEnumerator Close()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            yield return new WaitForSeconds(0.15f);
        }
    }

    public void PromoButton()
    {
        // The price in the message is the string stored in PlayerPrefs under the first product's
        // id.
        AdsManager.Instance.ShowDialogWithEdittext("Enter Promo Code and Get " + AdsManager.Instance.promoCoins + " Cash worth of " + PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id), "Ok", "Cancel");
    }
}

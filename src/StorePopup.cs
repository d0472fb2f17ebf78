/*
 * Store popup that pops its buttons in on every enable and fills two price labels from stored
 * strings for products 6 and 7. It greys out the no-ads and unlock-all buttons when those are
 * already owned.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StorePopup : MonoBehaviour {
    public GameObject[] Buttons;
    public Text[] StoreItemsText;
    public Button UnlockButton, NoAds;
    void Start () {
    }

    public void OnEnable()
    {
        StartCoroutine(Open(0));
        if (AdsManager.Instance)
        {
            // "Buy" is shown when no price string is stored under that product id.
            StoreItemsText[0].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[6].id, "Buy");
            StoreItemsText[1].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[7].id, "Buy");
        }
        if (AdsManager.Instance.isPurchasedNoads())
        {
            DisableNoAdsButton();
        }
        if(StaticVariables.IsAllVehiclesUnlocked())
        {
            DisableUnlockButton();
        } 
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
    public IEnumerator Close()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            yield return new WaitForSeconds(0.15f);
        }
        gameObject.SetActive(false);
    }
    public void DisableUnlockButton()
    {
        // Nothing in this class sets interactable back to true.
        UnlockButton.interactable = false;
    }
    public void DisableNoAdsButton()
    {
        NoAds.interactable = false;
    }
    public void BuyButton(int index)
    {
        // The index is used as given, whereas ShopPopup subtracts one.
        Purchaser.Instance.BuyProductID(index);
    }
}

/*
 * Coin shop popup. On each enable its buttons are shown in turn, and each price label is filled
 * from a PlayerPrefs string keyed by the matching product id, showing "Buy" when no price is
 * stored. Purchases go to Purchaser by product index, and one button requests a rewarded video of
 * type CoinsPack.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopPopup : MonoBehaviour {
    public GameObject[] Buttons;
    public Text[] PriceText;
    void Start () {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
    }

    public void OnEnable()
    {
        StartCoroutine(Open(0));
        if (AdsManager.Instance)
        {
            for (int i = 0; i < PriceText.Length; i++)
            {
                // PriceText[i] pairs with productIds[i], so productIds needs at least as many
                // entries as PriceText.
                PriceText[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "Buy");
            }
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
            yield return new WaitForSeconds(0);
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

    public void BuyProduct(int index)
    {
        // Buttons pass one-based numbers: index 1 buys product 0.
        Purchaser.Instance.BuyProductID(index - 1);
    }

    public void WatchVideoFor1000()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.CoinsPack);
    }
    /// <summary>
    /// Hides at once, without the per-button wait that Close uses.
    /// </summary>
    public void CloseItHere()
    {
        this.gameObject.SetActive(false);
    }
}

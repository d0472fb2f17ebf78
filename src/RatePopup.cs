/*
 * Rating prompt that hides itself in Start, is shown with Open, and copies its message from
 * AdsManager on each enable. Rate and Close reload the active scene through the Loading scene,
 * while Later and RateInMenu only hide the popup.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour {
    #region Singleton

    private static RatePopup _instance;
    public static RatePopup Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RatePopup>();
            }
            return _instance;
        }
    }
    #endregion
    public Text RateText;
    void Start () {
        // Set before hiding, because FindObjectOfType does not return inactive objects, so
        // Instance stays usable while the popup is hidden.
        _instance = this;
        gameObject.SetActive(false);
	}
    public void Open()
    {
        gameObject.SetActive(true);
    }
    private void OnEnable()
    {
        if (AdsManager.Instance)
            RateText.text = AdsManager.Instance.rateMessage;
    }
    public void Rate()
    {
        AdsManager.Instance.RateGame();
        Close();
    }
    public void Close()
    {
        gameObject.SetActive(false);
        StaticVariables.NextSceneToLoad = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(SceneNames.Loading);
    }
    public void Later()
    {
        gameObject.SetActive(false);
    }
    public void RateInMenu()
    {
        AdsManager.Instance.RateGame();
        gameObject.SetActive(false);
    }
}

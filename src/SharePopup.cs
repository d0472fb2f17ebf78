/*
 * Share prompt that hides itself in Start, is shown with Open, and copies its text from AdsManager
 * on each enable. FShare starts the share and then calls Close, which hides the popup and reloads
 * the active scene through the Loading scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class SharePopup : MonoBehaviour {

    #region Singleton

    private static SharePopup _instance;
    public static SharePopup Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SharePopup>();
            }
            return _instance;
        }
    }
    #endregion

    public Text ShareText;
    void Start () {
        // Set before hiding, because FindObjectOfType does not return inactive objects.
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
            ShareText.text = AdsManager.Instance.shareMessage;
    }
    public void FShare()
    {
        FacebookHandler.Instance.Share();
        Close();
    }
    public void Close()
    {
        gameObject.SetActive(false);
        StaticVariables.NextSceneToLoad = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(SceneNames.Loading);
    }
   
}

/*
 * Drives the main menu. On Start it slides the top bar in, shows the menu page, reports the menu
 * to the ad manager and creates the coin balance if missing. Page buttons open and close the shop,
 * store and settings pages, tracking the current page in PageStatus and the one before it in
 * PreviousPage so closing a page can go back. It also keeps the coin and sign-in labels current
 * and forwards game-service, ad and play requests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuPageHandler : MonoBehaviour
{
	private static MenuPageHandler _instance;

	public static MenuPageHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MenuPageHandler>();
			}
			return _instance;
		}
	}

	public GameObject TopPanal;
	public GameObject MenuPage;
	public GameObject ShopPage;
	public GameObject StorePage;
	public GameObject SettingsPage;
	public Text CoinsText;

	[Header("Google Properties")]
	public Text SignInText;


	[Header("Page Status")]
	public MenuScenePages PageStatus;
	public MenuScenePages PreviousPage;

	/// <summary>
	/// Static, so it survives scene loads; PlayButton sets it so MenuPopup plays its full intro the
	/// next time the menu opens.
	/// </summary>
	public static bool MenuFirstTime = true;

	void Start()
	{
		_instance = this;

		ShowTopPanal();

		ShowMenuPage();

		if (AdsManager.Instance)
		{
			AdsManager.Instance.SetStatus(ReachedPage.Menu);
		}

		if (!PlayerPrefs.HasKey(StaticVariables.GameCoins))
		{
			PlayerPrefs.SetInt(StaticVariables.GameCoins, 0);   ///Initilizing Coins
		}
	}

	public void ShowTopPanal()
	{
		// Moves 60 units down from wherever the bar is now, so two ShowTopPanal calls without
		// HideTopPanal move it 120 units.
		iTween.MoveTo(TopPanal, iTween.Hash("y", TopPanal.transform.localPosition.y - 60, "time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
	}

	public void HideTopPanal()
	{
		iTween.MoveTo(TopPanal, iTween.Hash("y", TopPanal.transform.localPosition.y + 60, "time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
	}

	public void SignInButton()
	{
		if (PlayGameServicesHandler.Instance.IsSignedIn())
		{
			PlayGameServicesHandler.Instance.Logout();
		}
		else
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		}
	}

	void OnEnable()
	{
		// Subscribed only while enabled, so a disabled or destroyed menu is not called back by the
		// static event.
		PlayGameServicesHandler.PlayGamesSignInEvent += CheckSignInText;
	}

	void OnDisable()
	{
		PlayGameServicesHandler.PlayGamesSignInEvent -= CheckSignInText;
	}

	public void CheckSignInText(bool value)
	{
		if (value)
		{
			SignInText.text = "Sign  Out";
		}
		else
		{
			SignInText.text = "Sign  In";
		}
	}

	void LateUpdate()
	{
		if (CoinsText)
			CoinsText.text = PlayerPrefs.GetInt(StaticVariables.GameCoins).ToString();
	}

	public enum MenuScenePages
	{
		MenuPage,
		StorePage,
		ShopPage,
		SettingsPage
	}

	public void ShowMenuPage()
	{
		MenuPage.SetActive(true);

		PreviousPage = PageStatus;

		PageStatus = MenuScenePages.MenuPage;
	}

	public void CloseMenupage()
	{
		MenuPage.SetActive(false);
	}

	public void ShowShopPage()
	{
		if (PageStatus == MenuScenePages.ShopPage)
			return;

		ShopPage.SetActive(true);

		PreviousPage = PageStatus;

		// Store and settings pages are closed when the shop opens over them; the menu page is left
		// active.
		switch (PageStatus)
		{
			case MenuScenePages.MenuPage:
				break;

			case MenuScenePages.StorePage:
				CloseStorePage();
				break;

			case MenuScenePages.SettingsPage:
				CloseSettingsPage();
				break;
		}

		PageStatus = MenuScenePages.ShopPage;
	}

	public void CloseShopPage()
	{
		ShopPage.SetActive(false);

		// Returns to the page recorded on opening; e.g. menu, then settings, then shop, then close
		// shop reopens settings with PreviousPage set to ShopPage, and closing settings then shows
		// the menu.
		switch (PreviousPage)
		{

			case MenuScenePages.MenuPage:
				ShowMenuPage();
				break;

			case MenuScenePages.StorePage:
				ShowStorePage();
				break;

			case MenuScenePages.SettingsPage:
				ShowSettingsPage();
				break;
		}
	}

	public void ShowStorePage()
	{
		StorePage.SetActive(true);

		PreviousPage = PageStatus;

		PageStatus = MenuScenePages.StorePage;
	}

	public void CloseStorePage()
	{
		StorePage.SetActive(false);

		// Only the status is reset here; MenuPage is not reactivated, and ShowStorePage never
		// hides it.
		if (PreviousPage == MenuScenePages.ShopPage || PreviousPage == MenuScenePages.MenuPage)
		{
			PageStatus = MenuScenePages.MenuPage;
		}
	}

	public void ShowSettingsPage()
	{
		SettingsPage.SetActive(true);

		PreviousPage = PageStatus;

		PageStatus = MenuScenePages.SettingsPage;
	}

	public void CloseSettingsPage()
	{
		SettingsPage.SetActive(false);

		if (PreviousPage == MenuScenePages.ShopPage || PreviousPage == MenuScenePages.MenuPage)
		{
			ShowMenuPage();
		}
	}

	public void MoreGames()
	{
		AdsManager.Instance.ShowMoreGames();
	}

	public void WatchVideotoGet500Coins()
	{
		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.Coins500);
		}
	}

	public void PlayButton()
	{
		MenuFirstTime = true;
		StaticVariables.NextSceneToLoad = SceneNames.GamePlay;
		SceneManager.LoadScene(SceneNames.Loading);
	}

	public void ShowAcheivements()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}

	public void ShowLeaderBoard()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard();
	}
}

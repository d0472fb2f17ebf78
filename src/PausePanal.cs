/*
 * Pause overlay that stops the game by setting Time.timeScale to 0 while shown and back to 1 when
 * hidden. Start hides it through Close, and Home and Retry close it first, since timeScale is
 * global and would otherwise stay 0 in the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausePanal : MonoBehaviour
{

	private static PausePanal _instance;

	public static PausePanal Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PausePanal>();
			}
			return _instance;
		}
	}
	void Start()
	{
		_instance = this;

		Close();
	}

	public void Open()
	{
		this.gameObject.SetActive(true);
		Time.timeScale = 0;
	}


	public void Close()
	{
		Time.timeScale = 1f;
		this.gameObject.SetActive(false);
	}


	public void Home()
	{
		Close();

		StaticVariables.NextSceneToLoad = SceneNames.Menu;

		SceneManager.LoadScene(SceneNames.Loading);
	}

	public void Retry()
	{
		Close();

		StaticVariables.NextSceneToLoad = SceneManager.GetActiveScene().name;

		SceneManager.LoadScene(SceneNames.Loading);
	}

	public void Moregames()
	{
		AdsManager.Instance.ShowMoreGames();
	}
}

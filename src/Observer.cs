/*
 * Base for localized components: each registers with LanguageHandler while enabled and gets its
 * key's current text through OnLanguageChanged, except during scene loading.
 */
using UnityEngine;

public abstract class Observer : MonoBehaviour {

	public string  key;

	void OnEnable()
	{
		LanguageHandler.observers.Add(this);

		if (LanguageHandler.isSceneLoading == false) {
			OnLanguageChanged ( LanguageHandler.GetCurrentLanguageText(key) );
		}
	}

	void OnDisable()
	{
		LanguageHandler.observers.Remove(this);
	}



	public abstract void OnLanguageChanged(string value);
}

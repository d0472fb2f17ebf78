/*
 * Keeps a dropdown in step with the language: Awake selects the current language index, and
 * SelectLanguage passes the shown caption text, not the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguageHandler : MonoBehaviour {

	public Dropdown dropDownListMultiLanguage;
   
	void Awake() {

		dropDownListMultiLanguage.value = LanguageHandler.currentLanguageIndex;
    }

	public void SelectLanguage()
	{
		LanguageHandler.Instance.SetLanguageIndex ( dropDownListMultiLanguage.captionText.text );
	}
}

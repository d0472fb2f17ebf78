/*
 * Sets a UI Image's sprite from an array indexed by the current language, so the array needs one
 * entry per language.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObserver : Observer
{
	public Image targetImg;
	public Sprite[] sourceSprites;

	public override void OnLanguageChanged(string val)
	{
		targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
	}
}

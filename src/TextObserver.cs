/*
 * Writes the translated text for its key into a 3D TextMesh.
 */
using UnityEngine;

public class TextObserver : Observer {
	
	public TextMesh textHolder;

	public override void OnLanguageChanged(string value)
	{
		textHolder.text = value;
	}
}

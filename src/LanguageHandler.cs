using System.Collections.Generic;
using UnityEngine;
using Localization;

// Languages from Resources/Languages.txt (tab-separated: header of language names, then a key
// and its texts per line); tells the observers of a change.
public class LanguageHandler : MonoBehaviour {

	private static LanguageHandler _instance;
	public static LanguageHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LanguageHandler>();
			}
			return _instance;
		}
	}

	public static List<Observer> observers = new List<Observer>();

	public static bool isSceneLoading;

	public static int currentLanguageIndex
	{
		get { return PlayerPrefs.GetInt("LanguageIndex"); }
		set { PlayerPrefs.SetInt("LanguageIndex", value); }
	}

	static List<Language> _languages;

	// Loaded on first use: observers may ask before any LanguageHandler wakes.
	static List<Language> Languages
	{
		get
		{
			if (_languages == null)
			{
				_languages = new List<Language>();
				string[] lines = Resources.Load<TextAsset>("Languages").text.Split('\n');
				string[] header = lines[0].Trim('\r').Split('\t');
				for (int i = 1; i < header.Length; i++)
					_languages.Add(new Language(header[i]));
				for (int l = 1; l < lines.Length; l++)
				{
					if (lines[l].Trim().Length == 0)
						continue;
					string[] cells = lines[l].Trim('\r').Split('\t');
					for (int i = 1; i < cells.Length && i <= _languages.Count; i++)
						_languages[i - 1].SetKeyValue(cells[0], cells[i]);
				}
			}
			return _languages;
		}
	}

	public static string GetCurrentLanguageText(string key)
	{
		return Languages[currentLanguageIndex].ValueOfKey(key);
	}

	// An unknown name changes nothing.
	public void SetLanguageIndex(string languageName)
	{
		int index = Languages.FindIndex(l => l.name == languageName.ToUpper().Trim());
		if (index < 0)
			return;
		currentLanguageIndex = index;
		SendTexts();
	}

	void Start()
	{
		isSceneLoading = false;
		SendTexts();
	}

	static void SendTexts()
	{
		foreach (Observer o in observers.ToArray())
			o.OnLanguageChanged(GetCurrentLanguageText(o.key));
	}
}

/*
 * Holds one language's name, stored upper-cased and trimmed, and its table from text keys to
 * translated strings; missing keys read back as an empty string.
 */
using System;
using System.Collections.Generic;

namespace Localization
{
	public class Language {

		public string name;

		public Dictionary<string,string> keyValuePair;

		public Language (string languageName){

			name = languageName.ToUpper().Trim();

			keyValuePair = new Dictionary<string, string>();
		}

		public string ValueOfKey(string key)
		{
			if(keyValuePair.ContainsKey(key))
			{
				return keyValuePair[key];
			}
			else
			{
				return string.Empty;
			}

		}

		public void SetKeyValue(string key, string value)
		{
			// Dictionary.Add throws if the key is already present, so each key can be set only
			// once per language.
			keyValuePair.Add (key, value);
		}

	}
}

// Stand-in for Smart Localization's LanguageManager: reads
// Resources/Localization/Language.<code>.resx as copied to the build output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		/// <summary>Starts in "en-GB".</summary>
		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
					instance.ChangeLanguage("en-GB");
				}
				return instance;
			}
		}

		public void ChangeLanguage(string languageCode)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language." + languageCode + ".resx");
			if (!File.Exists(path))
			{
				Debug.LogError("LanguageManager: no language file for " + languageCode);
				return;
			}
			texts = XDocument.Load(path).Root.Elements("data")
				.ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));
		}

		/// <summary>The loaded language's text, null for a key it lacks.</summary>
		public string GetTextValue(string key)
		{
			string value;
			return texts.TryGetValue(key, out value) ? value : null;
		}
	}
}

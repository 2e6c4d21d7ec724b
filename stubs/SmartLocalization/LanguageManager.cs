// Stand-in for the SmartLocalization package (LanguageManager): loads the language files from Resources
// ("Language_<code>", a JSON object key -> text) and answers the keys of the loaded language.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
	public class LanguageManager : MonoBehaviour
	{
		// The language loaded when the manager is first created.
		const string DefaultLanguage = "en-US";

		static LanguageManager instance;

		// Called after every successful language change, with the manager that changed.
		public event Action<LanguageManager> OnChangeLanguage;

		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("LanguageManager");
					instance = go.AddComponent<LanguageManager>();
					instance.ChangeLanguage(DefaultLanguage);
				}
				return instance;
			}
		}

		public static bool HasInstance
		{
			get { return instance != null; }
		}

		// Keeps the manager across level loads.
		public static void SetDontDestroyOnLoad()
		{
			DontDestroyOnLoad(Instance.gameObject);
		}

		// A language with no file keeps the current one.
		public void ChangeLanguage(string languageCode)
		{
			TextAsset file = Resources.Load<TextAsset>("Language_" + languageCode);
			if (file == null)
			{
				Debug.LogError("LanguageManager: no language file for " + languageCode);
				return;
			}
			texts = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(file.text);
			if (OnChangeLanguage != null)
			{
				OnChangeLanguage(this);
			}
		}

		public bool HasKey(string key)
		{
			return key != null && texts.ContainsKey(key);
		}

		// A missing key gives null.
		public string GetTextValue(string key)
		{
			string value;
			if (key != null && texts.TryGetValue(key, out value))
			{
				return value;
			}
			Debug.LogWarning("LanguageManager: no text for key " + key);
			return null;
		}
	}
}

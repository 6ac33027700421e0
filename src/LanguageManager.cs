/*
 * Looks up display words by code in a static in-memory table of Turkish and English values, and
 * switches the active language. InitializeLanguages must run first, because it builds the table
 * and copies the saved language code, and GetWordValue reads both. Selecting a language saves it
 * in the settings, then calls RefreshLanguage on every active cBaseLanguageRefresher found in the
 * loaded scenes.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager {

	public static List<cLanguageWordEntity> WordList;

	private static string ActiveLanguageCode = null;

	public static void InitializeLanguages() {
		WordList = new List<cLanguageWordEntity>();
		LoadWords();
		ActiveLanguageCode = GameGraph.Setting.LanguageCode;
	}

	public static void LoadWords() {
		WordList.Add(new cLanguageWordEntity("Jeep","Jip","Jeep"));
	}

	public static string GetWordValue(string _WordCode) {

		// Linear scan where the first entry with a matching code wins. A match under a language
		// code other than tr or en does not return, so the search continues.
		for(int i=0; i<WordList.Count; i++) {
			if(WordList[i].WordCode.Equals(_WordCode)) {
				if(ActiveLanguageCode.Equals("tr")) {
					return WordList[i].TR_WordValue;
				} else if(ActiveLanguageCode.Equals("en")) {
					return WordList[i].EN_WordValue;
				} 
			}
		}

		// A missing code gets a fallback message in the active language. Any other language code
		// gets the Turkish message.
		if(ActiveLanguageCode.Equals("tr")) {
			return "Kelime bulunamadi!";
		} else if(ActiveLanguageCode.Equals("en")) {
			return "Word value not found!";
		}

		return "Kelime bulunamadi!";
	}

	public static void Select_EN_Language() {
		SelectLanguage("en");
	}

	public static void Select_TR_Language() {
		SelectLanguage("tr");
	}

	/// <summary>
	/// These read the saved setting rather than ActiveLanguageCode, so the two agree only after
	/// InitializeLanguages or SelectLanguage has run.
	/// </summary>
	public static bool IsTRSelected() {
		return GameGraph.Setting.LanguageCode.Equals("tr");
	}

	public static bool IsENSelected() {
		return GameGraph.Setting.LanguageCode.Equals("en");
	}

	/// <summary>
	/// Saves first, then updates the cached code so the refreshers called next already see the new
	/// language.
	/// </summary>
	public static void SelectLanguage(string _Code) {
		GameGraph.Setting.LanguageCode = _Code;
		GameGraph.Setting.Save();
		ActiveLanguageCode = GameGraph.Setting.LanguageCode;
		RefreshLanguages();
	}

	public static void RefreshLanguages() {
		cBaseLanguageRefresher[] __LanguageRefreshers = Object.FindObjectsOfType<cBaseLanguageRefresher>();

		for(int i=0; i<__LanguageRefreshers.Length; i++ ) {
			__LanguageRefreshers[i].RefreshLanguage();
		}
	}
}

public struct cLanguageWordEntity
{
	public string WordCode;
	public string TR_WordValue;
	public string EN_WordValue;

	public cLanguageWordEntity(string _WordCode, string _TR_WordValue, string _EN_WordValue) {
		WordCode = _WordCode;
		TR_WordValue = _TR_WordValue;
		EN_WordValue = _EN_WordValue;
	}
}

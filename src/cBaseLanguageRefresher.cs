using UnityEngine;

/// <summary>
/// LanguageManager.RefreshLanguages calls this on every active instance after a language switch.
/// </summary>
public abstract class cBaseLanguageRefresher : MonoBehaviour {

	public abstract void RefreshLanguage();

}

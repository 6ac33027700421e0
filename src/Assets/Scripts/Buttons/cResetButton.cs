/*
 * Opens the reset panel by activating cResetPanelScript's shared instance.
 */
using UnityEngine;

public class cResetButton : MonoBehaviour {

	public void Click () {
		cResetPanelScript.Instance.gameObject.SetActive (true);
	}
}

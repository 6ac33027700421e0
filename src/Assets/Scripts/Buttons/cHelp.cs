/*
 * Keeps the parent object as a static help screen; Start hides it, so Show only works after Start.
 */
using UnityEngine;

public class cHelp : MonoBehaviour {

    public static GameObject Screen;

    private void Start()
    {
        Screen = this.transform.parent.gameObject;
        Screen.SetActive(false);
    }

    public static void Show () {
		Screen.SetActive (true);
	}

	public void Exit () {
        Screen.SetActive (false);
	}
}

/*
 * Exit confirmation panel: Awake publishes the instance, Start hides it, Yes quits the
 * application, No hides it.
 */
using UnityEngine;

public class cExitPanelScript : MonoBehaviour {

	public static cExitPanelScript Instance;

	public void Awake () {
		Instance = this;
	}

	// Use this for initialization
	public void Start () {
		this.gameObject.SetActive (false);
	}

	public void OnClickYes () {
		Application.Quit ();
	}

	public void OnClickNo () {
		this.gameObject.SetActive (false);
	}
}

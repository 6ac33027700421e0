/*
 * A yes/no panel that hides itself at start. Yes resets the saved best score to 0 and the best
 * level to 1, saves them and refreshes the start screen; both buttons close the panel.
 */
using UnityEngine;

public class cResetPanelScript : MonoBehaviour {

	public static cResetPanelScript Instance;

	public void Awake () {
		Instance = this;
	}

	// Use this for initialization
	public void Start () {
		this.gameObject.SetActive (false);
	}

	public void OnClickYes () {
		GameGraph.Setting.MaxScore = 0;
		GameGraph.Setting.MaxLevel = 1;
		GameGraph.Setting.Save ();

		StartScreen.Instance.RefreshScore ();
		this.gameObject.SetActive (false);
	}

	public void OnClickNo () {
		this.gameObject.SetActive (false);
	}
}

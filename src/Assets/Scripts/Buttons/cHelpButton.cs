using UnityEngine;

public class cHelpButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Delegates to the static panel, so cHelp.Start must have run.
	/// </summary>
	public void Show () {
		cHelp.Show ();
	}
}

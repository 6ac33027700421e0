/*
 * Shows the "video" ad placement when one is ready and does nothing otherwise; no result callback
 * is set.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VideoScript : MonoBehaviour {

	public static VideoScript Instance;

	public void Awake () {
		Instance = this;
	}

	public void DirectShow () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ("video", new ShowOptions ());
		}
	}
}

/*
 * Toggles the sound setting, playing or pausing the music and swapping the button sprite to match.
 * Start sets the sprite from the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class cSoundButtonScript : MonoBehaviour {
	public Sprite EnabledImage, DisabledImage;
	// Use this for initialization
	public void Start () {
		if (GameGraph.Setting.SoundEnabled) {
			this.GetComponent<Image> ().sprite = EnabledImage;
		} else {
			this.GetComponent<Image> ().sprite = DisabledImage;
		}
	}
	
	public void OnClick () {
		GameGraph.Setting.SoundEnabled = !GameGraph.Setting.SoundEnabled;
		if (GameGraph.Setting.SoundEnabled) {
			GameMusicController.Instance.Play ();
			this.GetComponent<Image> ().sprite = EnabledImage;
		} else {
			GameMusicController.Instance.Pause ();
			this.GetComponent<Image> ().sprite = DisabledImage;
		}
		// The setting is saved after each toggle.
		GameGraph.Setting.Save ();
	}
}

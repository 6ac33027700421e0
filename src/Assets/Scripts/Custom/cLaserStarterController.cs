/*
 * When a ball touches it, it plays a sound, activates the laser destroyer and hides itself; the
 * launcher or destroy laser just hides it.
 */
using UnityEngine;

public class cLaserStarterController : cBaseActionItem {

	// Use this for initialization
	public void Start () {
		base.Start ();
	}

	void OnTriggerEnter2D(Collider2D _Collision)
	{
		if (_Collision.tag.Equals ("Ball")) {
			LaserSound3SoundController.Instance.Play ();
			cLaserDestroyerController.Instance.Active ();
			this.gameObject.SetActive (false);
		} else if (_Collision.tag.Equals ("BallLauncher") || _Collision.tag.Equals ("DestroyLaser")) {
			this.gameObject.SetActive (false);
		}
	}
}

using UnityEngine;

public class cBoxController : cBaseDestroyableItem {

	private BoxCollider2D mBoxCollider2D;

	// Use this for initialization
	public void Start () {
		// Only the shared destroyable-item setup runs; nothing box-specific happens here.
		base.Start ();
	}
}

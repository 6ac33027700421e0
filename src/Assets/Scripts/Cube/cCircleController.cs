using UnityEngine;

public class cCircleController : cBaseDestroyableItem {

	// Use this for initialization
	public void Start () {
		// Only the shared destroyable-item setup runs; nothing circle-specific happens here.
		base.Start ();
	}
}

/*
 * Draws the aiming line from the gun while the player's drag is valid, and collapses it to a
 * single point otherwise.
 */
using UnityEngine;

public class cAimLine : MonoBehaviour {
	private LineRenderer mLineRenderer;
	public Material DotMaterial;

	// Use this for initialization
	public void Start () {
		mLineRenderer = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if((cTouchControllers.Instance.IsPushed == true) && (cTouchControllers.Instance.Active == true)) {
			Vector3 __Direction = cTouchControllers.Instance.Direction.normalized * 1000;
			Vector3 __EndPos = new Vector3(GameController.Instance.GunPosition.x + __Direction.x,GameController.Instance.GunPosition.y + __Direction.y,0);

			mLineRenderer.SetPosition(0,GameController.Instance.GunPosition);
			mLineRenderer.SetPosition(1,__EndPos);

			// Tiles the dot texture once per 13 units of length, so a 1000-unit line repeats it
			// about 77 times.
			DotMaterial.SetTextureScale("_MainTex",new Vector2(Vector2.Distance(GameController.Instance.GunPosition,__EndPos) / 13,1));
		} else {
			mLineRenderer.SetPosition(0,Vector3.zero);
			mLineRenderer.SetPosition(1,Vector3.zero);
		}
	}
}

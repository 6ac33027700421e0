/*
 * Rotates a triangle item to the orientation chosen by SetTringleRotationType and keeps its label
 * upright. Update applies that pose until the label exists.
 */
using UnityEngine;

public class cTringleControllers : cBaseDestroyableItem {

	private bool TringleTypeSetted = false;
	private int TringleType = 1;

	// Use this for initialization
	public void Start () {
		base.Start ();
	}

	/// <summary>
	/// Clearing the flag makes the next Update reapply the pose. Type 1 matches no branch, so it
	/// leaves the rotation unchanged.
	/// </summary>
	public void SetTringleRotationType(int _Type)
	{
		TringleTypeSetted = false;
		TringleType = _Type;
	}
	
	// Update is called once per frame
	public void Update () {
		base.Update ();

		if (!TringleTypeSetted) {

			if (TringleType == 2) {
				transform.eulerAngles = new Vector3 (0, 0, 90);

				// While ItemText is null the flag stays false, so the rotation is retried every
				// frame until the text exists.
				if (ItemText != null) {
					ItemText.transform.eulerAngles = new Vector3 (0, 0, 0);
					ItemText.transform.localPosition = new Vector3 (-13, 6.5f, 0);

					TringleTypeSetted = true;
				}

			} else if (TringleType == 3) {
				transform.eulerAngles = new Vector3 (0, 0, 180);

				if (ItemText != null) {
					ItemText.transform.eulerAngles = new Vector3 (0, 0, 0);
					
					TringleTypeSetted = true;
				}

			} else if (TringleType == 4) {
				transform.eulerAngles = new Vector3 (0, 0, 270);

				if (ItemText != null) {
					ItemText.transform.eulerAngles = new Vector3 (0, 0, 0);
					ItemText.transform.localPosition = new Vector3 (-13, 6.5f, 0);
					
					TringleTypeSetted = true;
				}
			}
		}
	}
}

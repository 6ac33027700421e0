using UnityEngine;

public class cGreenPlusControllerInner : MonoBehaviour {

	cGreenPlusController GreenPlusController;

	// Use this for initialization
	public void Start () {
		// The parent must carry a cGreenPlusController; every trigger on this child is forwarded
		// there.
		GreenPlusController = transform.parent.gameObject.GetComponent<cGreenPlusController> ();
	}
	
	// Update is called once per frame
	public void Update () {

	}

	void OnTriggerEnter2D(Collider2D _Collision)
	{
		GreenPlusController.OnTriggered (_Collision);
	}
}

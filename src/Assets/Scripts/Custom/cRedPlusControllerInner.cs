using UnityEngine;

public class cRedPlusControllerInner : MonoBehaviour {

	cRedPlusController RedPlusController;

	// Use this for initialization
	public void Start () {
		// The parent must carry a cRedPlusController; every trigger on this child is forwarded
		// there.
		RedPlusController = transform.parent.gameObject.GetComponent<cRedPlusController> ();
	}
	
	// Update is called once per frame
	public void Update () {
	}

	void OnTriggerEnter2D(Collider2D _Collision)
	{
		RedPlusController.OnTriggered (_Collision);
	}
}

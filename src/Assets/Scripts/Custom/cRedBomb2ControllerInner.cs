using UnityEngine;

public class cRedBomb2ControllerInner : MonoBehaviour {

	cRedBomb2Controller BombController;

	// Use this for initialization
	public void Start () {
		// The parent must carry a cRedBomb2Controller; every trigger on this child goes there.
		BombController = transform.parent.gameObject.GetComponent<cRedBomb2Controller> ();
	}

	// Update is called once per frame
	public void Update () {
	}

	void OnTriggerEnter2D(Collider2D _Collision)
	{
		BombController.OnTriggered (_Collision);
	}
}

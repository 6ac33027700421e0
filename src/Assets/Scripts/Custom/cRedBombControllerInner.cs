using UnityEngine;

public class cRedBombControllerInner : MonoBehaviour {

	cRedBombController BombController;

	// Use this for initialization
	public void Start () {
		// The parent must carry a cRedBombController; every trigger on this child goes there.
		BombController = transform.parent.gameObject.GetComponent<cRedBombController> ();
	}

	// Update is called once per frame
	public void Update () {
	}

	void OnTriggerEnter2D(Collider2D _Collision)
	{
		BombController.OnTriggered (_Collision);
	}
}

using UnityEngine;

public class cBombControllerInner2 : MonoBehaviour {

	cBombController2 BombController;

	// Use this for initialization
	public void Start () {
		// The parent must carry a cBombController2; every trigger on this child goes there.
		BombController = transform.parent.gameObject.GetComponent<cBombController2> ();
	}

	// Update is called once per frame
	public void Update () {
	}

	void OnTriggerEnter2D(Collider2D _Collision)
	{
		BombController.OnTriggered (_Collision);
	}
}

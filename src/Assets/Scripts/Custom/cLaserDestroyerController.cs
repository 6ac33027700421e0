using UnityEngine;

public class cLaserDestroyerController : MonoBehaviour {

	public static cLaserDestroyerController Instance;

	private bool RoundStarted;

	public void Awake () {
		Instance = this;
	}

	// Use this for initialization
	public void Start () {
		this.gameObject.SetActive (false);
	}

	public void Active () {
		RoundStarted = false;
		this.gameObject.SetActive (true);
	}

	// The laser stays on until the round ends: when the new wave is created
	public void Update () {
		if (GameController.Instance.NewWaveCreated == false) {
			RoundStarted = true;
		} else if (RoundStarted == true) {
			this.gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D (Collider2D _Collision) {
		if (_Collision.tag.Equals ("Breakable")) {
			_Collision.transform.parent.gameObject.GetComponent<cBaseDestroyableItem> ().DestroyNow ();
		}
	}
}

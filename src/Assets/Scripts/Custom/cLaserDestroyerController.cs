using UnityEngine;

public class cLaserDestroyerController : MonoBehaviour {

	public static cLaserDestroyerController Instance;

	private int StartWave;

	public void Awake () {
		Instance = this;
	}

	// Use this for initialization
	public void Start () {
		this.gameObject.SetActive (false);
	}

	public void Active () {
		StartWave = GameController.Instance.WaveCount;
		this.gameObject.SetActive (true);
	}

	// The laser stays on through the round's end and the wave it brings, until the balls are launched again
	public void Update () {
		if (GameController.Instance.WaveCount > StartWave && cTouchControllers.Instance.IsLaunchingBall) {
			this.gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D (Collider2D _Collision) {
		if (_Collision.tag.Equals ("Breakable")) {
			_Collision.transform.parent.gameObject.GetComponent<cBaseDestroyableItem> ().DestroyNow ();
		}
	}
}

/*
 * Moves an item down to its row after each new wave and, in game type 2, eases its velocity and
 * spin toward zero by 1% per frame. Items marked Collided no longer move.
 */
using UnityEngine;

public class cBaseActionItem : MonoBehaviour {

	protected Rigidbody2D mRigidbody2D;
	public bool Collided;
	public int Wave, WaveDiff;

	// Use this for initialization
	public void Start () {
		this.Collided = false;
		this.mRigidbody2D = base.GetComponent<Rigidbody2D>();
	}

	public void OnEnable () {
	}

	public void OnDisable () {
	}

	public void SetWave (int _Wave) {
		this.Wave = _Wave;
		// Resetting WaveDiff to -1 makes the next CalculatePosition move the item again.
		this.WaveDiff = -1;
	}
	
	// Update is called once per frame
	public void Update () {
		this.CalculatePosition ();
		this.CalculateVelocity ();
	}

	public void CalculateVelocity () {
		if ( GameGraph.Setting.GameType == 2 ) {
			if ( this.mRigidbody2D != null ) {
				this.mRigidbody2D.velocity = Vector3.Lerp (mRigidbody2D.velocity, Vector3.zero, 0.01f);
				this.mRigidbody2D.angularVelocity = Mathf.Lerp (mRigidbody2D.angularVelocity, 0, 0.01f);
			}
		}
	}

	public void CalculatePosition () {
		if (GameController.Instance.NewWaveCreated == true && this.Collided == false) {
			// The local WaveDiff shadows the field. Example: WaveCount 5 and Wave 3 give row 3,
			// target y 225 - 3 * ItemWidth; storing WaveDiff within 0.01 ends the move.
			int WaveDiff = GameController.Instance.WaveCount - this.Wave;
			if (WaveDiff != this.WaveDiff) {
				int __TempWave = GameController.Instance.WaveCount - Wave + 1;
				float __TargetY = (225 - (__TempWave) * GameController.ItemWidth); 
				if (Mathf.Abs(transform.position.y - __TargetY) > 0.01) {
					this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, __TargetY, this.transform.position.z), Time.deltaTime * 5);			
				} else {
					this.WaveDiff = WaveDiff;
				}
			}
		}
	}

}

/*
 * Drives one ball. Start skins it from GameGraph.BallType and adds it to GameController's ball
 * list. LaunchBall fires it at the level's speed, and Update holds that speed while it flies. Once
 * the ball falls below the floor, or while it is new, Update eases it back to GunPosition. Kill
 * takes the ball off the list.
 */
using UnityEngine;

public class cBallController : MonoBehaviour {

	public int BallWave;

	private bool MoveStartPosition;

	public bool IsActive;
	public Rigidbody2D mRigidbody2D;

	public bool Launched;

	public bool NewBall;

	// Use this for initialization
	public void Start () {
		Sprite mSprite = Resources.Load (GameGraph.BallType.ImageName, typeof(Sprite)) as Sprite;
		SpriteRenderer mSpriteRenderer = this.GetComponent<SpriteRenderer> ();
		mSpriteRenderer.sprite = mSprite;

		this.GetComponent<CircleCollider2D>().radius = GameGraph.BallType.Radius;

		mRigidbody2D = this.GetComponent<Rigidbody2D> ();

		GameController.Instance.BallControllerList.Add (this);
		IsActive = false;
		MoveStartPosition = false;

		NewBall = true;
	}
	
	// Update is called once per frame
	public void Update () {
		// An inactive or new ball is held still and moved 20% of the remaining distance toward the
		// gun each frame.
		if (IsActive == false || NewBall == true) {
			if (MoveStartPosition == true || NewBall == true) {
				mRigidbody2D.velocity = Vector3.zero;
				transform.position = Vector3.Lerp (transform.position, GameController.Instance.GunPosition, 0.2f);

				// A new ball clears the return flag at once, but it keeps being pulled here
				// through the NewBall condition until it is launched.
				if (Vector2.Distance (transform.position, GameController.Instance.GunPosition) < 0.01f || NewBall == true)
					MoveStartPosition = false;
			}

		}
		else 
		{
			// Renormalising every frame keeps the speed at exactly BallSpeed after bounces change
			// the velocity's length.
			mRigidbody2D.velocity = mRigidbody2D.velocity.normalized * GameController.CurrentLevel.BallSpeed;
		}

		// Below y = -250.1 the ball counts as fallen and starts gliding back to the gun.
		if (transform.position.y < -250.1) {
			MoveStartPosition = true;
			IsActive = false;
		}

	}

	public void ChangeVelocity()
	{
		Vector2 direction = new Vector2 (GameController.Instance.GunPosition.x - mRigidbody2D.transform.position.x, GameController.Instance.GunPosition.y - mRigidbody2D.transform.position.y);
		mRigidbody2D.velocity = direction.normalized * GameController.CurrentLevel.BallSpeed;
	}

	public void LaunchBall(Vector3 _Vector3)
	{
		// Calls for a ball already in flight are ignored. BallWave records the wave in which the
		// ball was launched.
		if (IsActive == false) {
			NewBall = false;
			Launched = true;
			BallWave = GameController.Instance.WaveCount;
			IsActive = true;
			MoveStartPosition = true;
			mRigidbody2D.velocity = _Vector3.normalized * GameController.CurrentLevel.BallSpeed;
		}
	}

	public void GotoStartPos()
	{
		if (IsActive == true) {
			IsActive = false;
			mRigidbody2D.velocity = Vector3.zero;

			GameController.Instance.ControlRelaunch(this);
		}
	}

	public bool CanGotoStartPos()
	{
		if (mRigidbody2D != null) {
			return mRigidbody2D.velocity.y < 0.0f;
		} else
			return false;
	}

	public void Kill()
	{
		Pooling.Manager.CreateBangEffect (this.transform.position).Boom(this.transform.position);

		GameController.Instance.BallControllerList.Remove (this);
		this.gameObject.SetActive (false);
	}

	void OnCollisionEnter2D(Collision2D _Collision)
	{
		if (_Collision.gameObject.tag.Equals ("Breakable")) {
			BallSoundController.Instance.Play ();
		}
	}
}

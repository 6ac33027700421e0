/*
 * Moves the block's body for two effects and relays trigger hits to the parent
 * cBaseDestroyableItem, recording the hit time in GameController.LastCollideTime. Explode sets a
 * single velocity push away from the centre and leaves the rest to physics. The black-hole pull
 * runs each frame in Update for 2 unscaled seconds or until StopToBlackHole.
 */
using UnityEngine;

public class cDestroyableBodyController : MonoBehaviour {

	bool BlackHoleStarted;
	bool ExplodeStarted;
	Vector3 ExplodeCoordinate;
	float BlackHoleRunTime, BlackHoleStartTime;
	float ExplodeRunTime, ExplodeStartTime;

	Vector3 BlackHoleCoordinate;

	cBaseDestroyableItem BaseDestroyableItem;

	Rigidbody2D mRigidbody2D;

	public void Start () {
		BlackHoleStarted = false;
		ExplodeStarted = false;
		BlackHoleRunTime = 2f;
		ExplodeRunTime = 2f;
		BaseDestroyableItem = transform.parent.gameObject.GetComponent<cBaseDestroyableItem> ();
		mRigidbody2D = this.GetComponent<Rigidbody2D> ();
	}

	private void OnTriggerEnter2D (Collider2D _Collision)
	{
		BaseDestroyableItem.OnCollided (_Collision);
		GameController.Instance.LastCollideTime = Time.fixedTime;
	}

	public void RunToBlackHole (Vector3 _BlackHoleCoordinate) {
		// Both effects are ignored while the body is inactive, such as during destruction.
		if (this.gameObject.active == true) {
			this.BlackHoleStarted = true;
			BlackHoleStartTime = Time.unscaledTime;
			BlackHoleCoordinate = _BlackHoleCoordinate;
		}
	}

	public void Explode (Vector3 _Center) {
		if (this.gameObject.active == true) {
			this.ExplodeStarted = true;
			ExplodeStartTime = Time.unscaledTime;
			ExplodeCoordinate = _Center;

			Vector2 __XY = this.transform.position - ExplodeCoordinate;
			float __Distance = Vector2.Distance (this.transform.position, ExplodeCoordinate);
			// Speed is 600 minus the distance: a body 100 units away leaves at 500; beyond 600 the
			// push points toward the centre.
			mRigidbody2D.velocity = __XY.normalized * (600 - __Distance);
		}
	}

	public void StopToBlackHole () {
		BlackHoleStarted = false;
	}

	public void StopToExplode () {
		ExplodeStarted = false;
	}

	public void Update () {
		if (BlackHoleStarted == true) {
			if (BlackHoleStartTime + BlackHoleRunTime > Time.unscaledTime) {
				float Distance = Vector2.Distance (this.transform.position, BlackHoleCoordinate);

				float __PositionDiffX = this.transform.position.x - BlackHoleCoordinate.x;
				float __PositionDiffY = this.transform.position.y - BlackHoleCoordinate.y;

				// Eases toward the point 50 units from the hole on the line to the body: at
				// distance 200 the factor is 0.25, so the target sits a quarter of the way out.
				float __MoveDiff = (50) / Distance;
				float __MovingPosX = BlackHoleCoordinate.x + (__PositionDiffX * __MoveDiff);
				float __MovingPosY = BlackHoleCoordinate.y + (__PositionDiffY * __MoveDiff);

				this.transform.position = Vector3.Lerp (this.transform.position, new Vector2 (__MovingPosX, __MovingPosY), Time.deltaTime * 3f);
			}

		} 
		//Explode used to rigidbody physyics
	}
}

/*
 * A red bomb that reacts when a ball enters its inner child. It calls Explode on every active
 * destroyable item within 150 units of it, then starts its own destruction. The launcher or
 * destroy laser also starts that destruction. It goes off on the hit itself rather than waiting
 * for a new wave. Destruction hides the inner sprite, shows particles for 1.5 unscaled seconds,
 * then disables the object and restores the child.
 */
using UnityEngine;
using System.Collections;

public class cRedBomb2Controller : cBaseActionItem {

	protected GameObject Explosion;
	protected ParticleSystem m_ParticleSystem;
	protected GameObject BombInner;
	protected SpriteRenderer m_SpriteRenderer;

	private bool DestroyStarted = false;
	private float DestroyStartTime;
	private bool DestroyStartedCoroutine = false;
	private bool Triggered = false;

	private Color PushColor = Color.black;
	private float ColorChangeSpeed = 0.1f;

	// Use this for initialization
	public void Start () {
		base.Start ();

		Triggered = false;

		BombInner = this.transform.FindChild ("BombInner").gameObject;
		Explosion = this.transform.FindChild ("Explosion").gameObject;

		m_ParticleSystem = Explosion.GetComponent<ParticleSystem> ();
		m_SpriteRenderer = BombInner.GetComponent<SpriteRenderer> ();
	}

	public void OnDisable()
	{
		DestroyStarted = false;
		Triggered = false;
	}

	public void StartDestroyTiming()
	{
		DestroyStartedCoroutine = false;
		DestroyStartTime = Time.unscaledTime;

		DestroyStarted = true;
		BombInner.SetActive (false);
	}

	public IEnumerator StartDestroyCoroutine()
	{
		yield return new WaitForFixedUpdate ();
		StartDestroyTiming ();
	}

	public void CalculateDestroy()
	{
		// Unscaled time keeps the countdown independent of Time.timeScale.
		if (DestroyStarted && Time.unscaledTime - DestroyStartTime > 1.5f) {
			Explosion.transform.localPosition = Vector3.zero;

			// Disabling before the reset lets OnDisable clear DestroyStarted first.
			this.gameObject.SetActive (false);

			BombInner.SetActive (true);
			BombInner.transform.localPosition = Vector3.zero;
			BombInner.transform.localRotation = Quaternion.identity;

			m_ParticleSystem.enableEmission = false;
		} else if (DestroyStarted) {
			m_ParticleSystem.transform.localPosition = BombInner.transform.localPosition;
			m_ParticleSystem.enableEmission = true;
		}
	}

	public void CalculateColor()
	{
		// The tint drifts 10% per frame toward red.
		m_SpriteRenderer.color = Color.Lerp (m_SpriteRenderer.color, new Color (1.0f, 0.0f, 0.0f), ColorChangeSpeed);
	}

	public void DestroyNow()
	{
		// A hidden inner child marks destruction as started, so the timer is not restarted.
		if (BombInner.activeSelf == true)
			StartDestroyTiming ();
	}

	public void FixedUpdate()
	{
		CalculateDestroy ();

		if (DestroyStartedCoroutine == true) {
			StartCoroutine (StartDestroyCoroutine ());
		}
	}

	public void Update () {
		CalculateColor ();

		base.Update ();
	}

	public void OnTriggered(Collider2D _Collision)
	{
		if (_Collision.tag.Equals ("Ball")) {

			BombSoundController.Instance.Play ();

			for (int i = 0; i < GameController.Instance.DestroyableItemControllerList.Count; i++)
			{
				if (GameController.Instance.DestroyableItemControllerList [i].ItemBody.activeInHierarchy == true) {
					// This is the world-space distance between the item and the bomb: an item 120
					// units away explodes, one 150 or more away does not.
					float distance = Vector3.Distance (GameController.Instance.DestroyableItemControllerList [i].ItemBody.gameObject.transform.position, this.transform.position);

					if (distance < 150) {
						GameController.Instance.DestroyableItemControllerList [i].Explode (this.transform.position);
					}
				}
			}

			// Destruction starts only after the loop, so every item in range is hit before the
			// inner child is hidden.
			DestroyNow ();
		}
		else if (_Collision.tag.Equals ("BallLauncher") || _Collision.tag.Equals ("DestroyLaser")) {
			DestroyNow ();
		}
	}
}

/*
 * A bomb whose inner child forwards trigger hits through cBombControllerInner2. A ball darkens and
 * arms the bomb. Breakable items that touch it add their power to the score and are destroyed. The
 * launcher or the destroy laser sets it off. Destruction hides the inner sprite and shows
 * particles for 1.5 unscaled seconds, then disables the object and resets its children.
 */
using UnityEngine;
using System.Collections;

public class cBombController2 : cBaseActionItem {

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

		m_SpriteRenderer = BombInner.GetComponent<SpriteRenderer> ();
		mRigidbody2D = BombInner.GetComponent<Rigidbody2D>();
		m_ParticleSystem = Explosion.GetComponent<ParticleSystem> ();
	}

	public void OnDisable()
	{
		DestroyStarted = false;
		Triggered = false;
	}

	public void CalculateColor()
	{
		// Each frame moves the tint 10% of the way toward green, so the black set by a ball hit
		// fades.
		m_SpriteRenderer.color = Color.Lerp (m_SpriteRenderer.color, new Color (0.0f, 1.0f, 0.0f), ColorChangeSpeed);
	}

	public void CalculateVelocity()
	{
		// Only in game type 2, velocity and spin lose 5% per frame; for example, a speed of 100
		// becomes 95, then 90.25.
		if (GameGraph.Setting.GameType == 2 && mRigidbody2D != null)
		{
			mRigidbody2D.velocity = Vector3.Lerp (mRigidbody2D.velocity, Vector3.zero, 0.05f);
			mRigidbody2D.angularVelocity = Mathf.Lerp (mRigidbody2D.angularVelocity, 0, 0.05f);
		}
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
		// Unscaled time keeps the 1.5-second countdown independent of Time.timeScale.
		if (DestroyStarted && Time.unscaledTime - DestroyStartTime > 1.5f) {
			Explosion.transform.localPosition = Vector3.zero;

			// The object is disabled before its children are reset, so OnDisable has already
			// cleared DestroyStarted and Triggered when it is shown again.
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

	public void DestroyNow()
	{
		// A hidden inner child means destruction is already running, so repeat calls do not
		// restart the timer.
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

	// Update is called once per frame
	public void Update () {
		CalculateColor ();
		CalculateVelocity ();

		// An armed bomb goes off when a new wave is created, instead of running the base update.
		if (GameController.Instance.NewWaveCreated == true && Triggered == true)
			DestroyNow ();
		else
			base.Update ();
	}

	public void OnTriggered(Collider2D _Collision)
	{
		if (_Collision.tag.Equals ("Ball")) {
			m_SpriteRenderer.color = PushColor;
			Triggered = true;
		}
		else if (_Collision.tag.Equals ("Breakable"))
		{
			BombSoundController.Instance.Play ();

			// The breakable collider sits on a child object, so the item controller is read from
			// its parent.
			GameObject itemGameObject = _Collision.gameObject.transform.parent.gameObject;
			cBaseDestroyableItem itemController = itemGameObject.GetComponent <cBaseDestroyableItem>();

			GameGraph.Score += itemController.GetBoxPower ();
			itemController.DestroyNow ();
		}
		else if (_Collision.tag.Equals ("BallLauncher") || _Collision.tag.Equals ("DestroyLaser")) {
			DestroyNow ();
		}
	}
}

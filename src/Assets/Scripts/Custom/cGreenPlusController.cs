/*
 * A pickup that reacts when a ball's trigger collider enters its inner child. It plays a sound,
 * darkens, and lowers every active destroyable item's power by one, adding one point for each.
 * Once armed, it is destroyed when the next wave is created; the launcher or destroy laser
 * destroys it at once. Destruction hides the inner sprite, shows particles for 1.5 unscaled
 * seconds, then disables the object and restores the child.
 */
using UnityEngine;
using System.Collections;

public class cGreenPlusController : cBaseActionItem {

	protected GameObject Explosion;
	protected ParticleSystem m_ParticleSystem;
	protected GameObject GreenPlusInner;
	protected SpriteRenderer m_SpriteRenderer;

	private bool DestroyStarted = false;
	private float DestroyStartTime;
	private bool DestroyStartedCoroutine = false;
	private bool Triggered = false;

	private Vector3 TargetScale;

	private Color PushColor = Color.black;
	private float ColorChangeSpeed = 0.1f;

	// Use this for initialization
	public void Start () {
		base.Start ();

		Triggered = false;

		GreenPlusInner = this.transform.FindChild ("GreenPlusInner").gameObject;
		Explosion = this.transform.FindChild ("Explosion").gameObject;

		m_SpriteRenderer = GreenPlusInner.GetComponent<SpriteRenderer> ();
		m_ParticleSystem = Explosion.GetComponent<ParticleSystem> ();

		TargetScale = new Vector3 (1.0f, 1.0f, 1.0f);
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
		GreenPlusInner.SetActive (false);

		TargetScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}

	public IEnumerator StartDestroyCoroutine()
	{
		yield return new WaitForFixedUpdate ();
		StartDestroyTiming ();
	}

	public void CalculateDestroy()
	{
		if (DestroyStarted && Time.unscaledTime - DestroyStartTime > 1.5f) {
			Explosion.transform.localPosition = Vector3.zero;

			// Disabling first lets OnDisable clear the flags before the inner child is shown
			// again.
			this.gameObject.SetActive (false);

			GreenPlusInner.SetActive (true);
			GreenPlusInner.transform.localPosition = Vector3.zero;
			GreenPlusInner.transform.localRotation = Quaternion.identity;

			m_ParticleSystem.enableEmission = false;
		} else if (DestroyStarted) {
			m_ParticleSystem.transform.localPosition = GreenPlusInner.transform.localPosition;
			m_ParticleSystem.enableEmission = true;
		}
	}

	public void DestroyNow()
	{
		// An inactive inner child means the timer is already running, so it is not restarted.
		if (GreenPlusInner.activeSelf == true)
			StartDestroyTiming ();
	}

	public void FixedUpdate()
	{
		CalculateDestroy ();

		if (DestroyStartedCoroutine == true) {
			StartCoroutine (StartDestroyCoroutine ());
		}
	}

	public void CalculateColor()
	{
		m_SpriteRenderer.color = Color.Lerp (m_SpriteRenderer.color, new Color (0.0f, 1.0f, 0.0f), ColorChangeSpeed);
	}

	// Update is called once per frame
	public void Update () {
		CalculateColor ();
		// Scale moves 5% toward TargetScale each frame, for example 0.5 to 0.525, so the item
		// settles at scale 1.
		this.transform.localScale = Vector3.Lerp (this.transform.localScale, TargetScale, 0.05f);

		if (GameController.Instance.NewWaveCreated == true && Triggered == true)
			DestroyNow ();
		else
			base.Update ();
	}

	public void OnTriggered(Collider2D _Collision)
	{
		// Only a trigger collider on the ball counts here.
		if (_Collision.tag.Equals ("Ball") && _Collision.isTrigger == true) {
			LaserSound2SoundController.Instance.Play ();

			m_SpriteRenderer.color = PushColor;
			Triggered = true;

			for (int i = 0; i < GameController.Instance.DestroyableItemControllerList.Count; i++)
			{
				// Hidden item bodies are skipped, so they are neither weakened nor scored. With 4
				// active items, the score rises by 4.
				if (GameController.Instance.DestroyableItemControllerList [i].ItemBody.activeInHierarchy == true) {
					GameGraph.Score += 1;
					GameController.Instance.DestroyableItemControllerList [i].DecPow (1);
				}
			}
		}
		else if (_Collision.tag.Equals ("BallLauncher") || _Collision.tag.Equals ("DestroyLaser")) {
			DestroyNow ();
		}
	}
}

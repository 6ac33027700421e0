/*
 * Runs a numbered block that loses one power per ball hit, adds a point per hit and is destroyed
 * at zero power. Start registers it with GameController, caches the ItemBody, ItemText and
 * Explosion children, and the effect methods forward to the body's cDestroyableBodyController.
 * Power changes set only m_TargetPower; Update fades the text and sprite from black toward a
 * colour set by power relative to WaveCount, then commits m_Power. Destruction hides the body,
 * emits particles for 1.5 unscaled seconds, then resets the children and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class cBaseDestroyableItem: MonoBehaviour {

	protected TextMesh m_TextMesh;
	protected SpriteRenderer m_SpriteRenderer;

	protected ParticleSystem m_ParticleSystem;

	protected GameObject Explosion;
	private Rigidbody2D mRigidbody2D;

	protected GameObject ItemText;	
	public GameObject ItemBody;

	private cDestroyableBodyController DestroyableBodyController;

	public int Wave, WaveDiff;

	bool Created;

	/// <summary>
	/// m_TargetPower is the live power; m_Power catches up only once the colour fade settles, and
	/// m_ShowingPower is the number last written to the text.
	/// </summary>
	public int m_TargetPower;
	public int m_Power;
	private int m_ShowingPower;

	/// <summary>
	/// DestroyStarted runs the particle phase; DestroyStartedCoroutine delays its start by one
	/// physics step after a ball hit.
	/// </summary>
	bool DestroyStarted;
	float DestroyStartTime;
	bool DestroyStartedCoroutine;

	float ColorChangeSpeed = 0.1f;
	Color PushColor = Color.black;

	public void Start () {
		GameController.Instance.DestroyableItemControllerList.Add (this);
		ItemBody = this.transform.FindChild ("ItemBody").gameObject;
		DestroyableBodyController = ItemBody.GetComponent<cDestroyableBodyController> ();
		mRigidbody2D = ItemBody.GetComponent<Rigidbody2D> ();
		ItemText = ItemBody.transform.FindChild ("ItemText").gameObject;
		Explosion = this.transform.FindChild ("Explosion").gameObject;
		m_TextMesh = ItemText.GetComponent<TextMesh> ();
		m_SpriteRenderer = ItemBody.GetComponent<SpriteRenderer> ();
		m_ParticleSystem = Explosion.GetComponent<ParticleSystem> ();
		this.DestroyStartTime = Time.unscaledTime;

		BoxCollider2D __Collider = ItemBody.GetComponent<BoxCollider2D>();
		if ( __Collider != null ) {
			__Collider.isTrigger = false;
		}
	}
		
	public void RunToBlackHole (Vector3 _BlackHoleCoordinate) {
		this.DestroyableBodyController.RunToBlackHole (_BlackHoleCoordinate);
	}

	public void StopToBlackHole () {
		this.DestroyableBodyController.StopToBlackHole ();	
	}


	public void Explode (Vector3 _Center) {
		this.DestroyableBodyController.Explode (_Center);
	}

	public void StopToExplode () {
		this.DestroyableBodyController.StopToExplode ();	
	}

	public void OnEnable () {

	}

	public void OnDisable () {
		// CalculateDestroy deactivates the object, so this ends the phase; left set, a reactivated
		// item would be hidden again at once.
		this.DestroyStarted = false;
	}

	public void SetBoxPower (int _Power, int _Wave)
	{
		// Changing only the target lets CalculateColor show the change; resetting WaveDiff and
		// Created makes CalculatePosition move the block and redo the game-type-2 physics switch.
		this.m_TargetPower = _Power;
		this.Wave = _Wave;
		this.WaveDiff = -1;
		this.Created = false;
	}

	public int GetBoxPower ()
	{
		return this.m_Power;
	}

	public void IncPow (int _Power)
	{
		// Ignored while the body is hidden during destruction; black makes the change fade in
		// again.
		if (this.ItemBody.activeSelf) {
			this.m_TextMesh.color = this.PushColor;
			this.m_SpriteRenderer.color = this.PushColor;
			this.m_TargetPower += _Power;
		}
	}

	public void DecPow (int _Power)
	{
		if (this.ItemBody.activeSelf) {
			this.m_TextMesh.color = this.PushColor;
			this.m_SpriteRenderer.color = this.PushColor;
			this.m_TargetPower -= _Power;	
			// Dropping below 1 destroys at once, without the one-step delay used for ball hits.
			if (this.m_TargetPower < 1) {
				this.DestroyNow ();
			}
		}
	}
	
	public void Update () {
		this.CalculatePosition ();
		// Colour is only recalculated while a power change is still fading in.
		if (this.m_Power != this.m_TargetPower) {
			this.CalculateColor ();
		} 

		this.CalculateVelocity ();
	}


	public void CalculateVelocity () {
		if ( GameGraph.Setting.GameType == 2 ) {
			if ( this.mRigidbody2D != null ) {
				// Damping grows with power relative to WaveCount: WaveCount 20 and power 10 give a
				// lerp factor of 0.01 + 0.1 = 0.11 per frame.
				float __VelocityValue = ((0.2f / GameController.Instance.WaveCount) * this.m_TargetPower);
				this.mRigidbody2D.velocity = Vector3.Lerp (mRigidbody2D.velocity, Vector3.zero, 0.01f + __VelocityValue);
				this.mRigidbody2D.angularVelocity = Mathf.Lerp (mRigidbody2D.angularVelocity, 0, 0.05f);
			}
		}
	}

	public void FixedUpdate () {
		this.CalculateDestroy ();

		// The flag stays set until StartDestroyTiming runs after the next fixed step.
		if ( this.DestroyStartedCoroutine == true ) {
			StartCoroutine (this.StartDestroyCoroutine ());
		} 
	}

	public void CalculateDestroy () {
		// Unscaled time keeps the 1.5 s countdown running while Time.timeScale is 0; afterwards
		// the item is hidden and its children and body pose reset.
		if ( DestroyStarted == true && (Time.unscaledTime - this.DestroyStartTime) > 1.5)  {

			this.Explosion.transform.localPosition = Vector3.zero;
			this.gameObject.SetActive (false);
			this.ItemBody.SetActive (true);
			this.ItemText.SetActive (true);	

			this.ItemBody.transform.localPosition = Vector3.zero;
			this.ItemBody.transform.localRotation = Quaternion.identity;
			this.m_ParticleSystem.enableEmission = false;

		} else if ( DestroyStarted == true ) {
			// During the phase the particles follow the hidden body's last local position.
			this.m_ParticleSystem.transform.localPosition = this.ItemBody.transform.localPosition;
			this.m_ParticleSystem.enableEmission = true;
		} 
	}

	public void CalculatePosition () {
		if (GameController.Instance.NewWaveCreated == true) {
			int WaveDiff = GameController.Instance.WaveCount - this.Wave;
			if (WaveDiff != this.WaveDiff) {
				int __TempWave = GameController.Instance.WaveCount - Wave + 1;
				float __TargetY = (225 - (__TempWave) * GameController.ItemWidth); 
				if (Mathf.Abs(transform.position.y - __TargetY) > 0.01) {
					this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, __TargetY, this.transform.position.z), Time.deltaTime * 5);			
				} else {
					this.WaveDiff = WaveDiff;
				}

				// When the block first reaches its row, game type 2 hands it to physics by
				// clearing isKinematic.
				if (Created == false) {
					if ( Mathf.Abs(transform.position.y - __TargetY) <= 0.01) {
						this.Created = true;
						if ( GameGraph.Setting.GameType == 2 ) {
							this.mRigidbody2D.isKinematic = false;
						}
					}
				} 
			}
		}
	}


	public void CalculateColor () {
		//Text color
		if (this.m_TextMesh != null && m_ShowingPower != m_TargetPower ) {
			this.m_ShowingPower = m_TargetPower;
			this.m_TextMesh.text = m_TargetPower.ToString ();
		}

		// p is power as a percentage of WaveCount, floored at 0. Up to 50 red rises (green to
		// yellow), to 100 green falls (to red), to 150 blue rises (to magenta), past 150 red falls
		// toward blue. Example: WaveCount 20, power 5 gives p 25, colour (0.5, 1, 0).
		float p = ((100f / GameController.Instance.WaveCount) * m_TargetPower);
		if ( p < 0 ) {
			p = 0;
		}
		float __TargetColorG = 1;
		float __TargetColorR = 1;
		float __TargetColorB = 1;
		if ( p > 100 ) {	
			__TargetColorG = 0f;
			__TargetColorR = 1;
			__TargetColorB = 1;
			if ( p < 151 ) {
				__TargetColorB = (p - 100) / 50f;
			}
			if ( p > 150 ) {
				__TargetColorR = 1 - (p - 150) / 50f;
			} 
		} else {
			__TargetColorG = 1;
			__TargetColorR = 1;
			__TargetColorB = 0f;
			if ( p < 51 ) {
				__TargetColorR = (p) / 50f;
			}
			if ( p > 50 ) {
				__TargetColorG = 1 - (p - 50) / 50f;
			} 
		}

		// Moves 10% toward the target per frame; m_Power is committed only when all channels are
		// within 0.01, which stops further calls from Update.
		this.m_TextMesh.color = Color.Lerp (m_TextMesh.color, new Color (__TargetColorR, __TargetColorG, __TargetColorB), this.ColorChangeSpeed);
		if (Mathf.Abs (m_TextMesh.color.r - __TargetColorR) < 0.01) {
			if (Mathf.Abs (m_TextMesh.color.g - __TargetColorG) < 0.01) {
				if (Mathf.Abs (m_TextMesh.color.b - __TargetColorB) < 0.01) {
					this.m_Power = m_TargetPower;
				}
			}
		} 
		this.m_SpriteRenderer.color = m_TextMesh.color;
	}

	public void StartDestroyTiming ()
	{
		// Clearing the deferred flag first stops FixedUpdate from starting more coroutines.
		this.DestroyStartedCoroutine = false;

		this.DestroyStartTime = Time.unscaledTime;
		this.DestroyStarted = true;
		this.ItemBody.SetActive (false);
		this.ItemText.SetActive (false);	
	}

	public IEnumerator StartDestroyCoroutine ()
	{
		yield return new WaitForFixedUpdate ();
		this.StartDestroyTiming ();
	}

	public void DestroyNow () {
		// Zeroes the power and starts the destroy phase at once; does nothing while the body is
		// already hidden.
		if (ItemBody.activeSelf) {
			this.m_TextMesh.color = this.PushColor;
			this.m_SpriteRenderer.color = this.PushColor;
			if (m_TargetPower > 0) { 
				this.SetBoxPower (0, Wave);
			} 
			if (m_TargetPower < 1) {
				this.StartDestroyTiming ();	
			}
		}
	}

	public void OnCollided (Collider2D _Collision)
	{
		// Each ball hit takes one power and adds one to GameGraph.Score; at zero the destroy waits
		// one fixed step.
		if (_Collision.tag.Equals ("Ball")) {
			this.m_TextMesh.color = this.PushColor;
			this.m_SpriteRenderer.color = this.PushColor;
			if (this.m_TargetPower > 0) {
				this.SetBoxPower(this.m_TargetPower - 1, Wave);
				GameGraph.Score++;
			}
			if (this.m_TargetPower < 1) {
				this.DestroyStartedCoroutine = true;
			}
		}
	}
}

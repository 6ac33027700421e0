/*
 * Bomb item with an inner sprite and an explosion particle child. Each ball hit plays a sound,
 * turns the inner sprite black, enlarges the target scale and marks it triggered; breakable items
 * it touches add their power to the score and are destroyed. When a new wave is created while
 * triggered, or a launcher or laser touches it, DestroyNow hides the inner sprite and starts a 1.5
 * second timer during which particles emit; afterwards the bomb deactivates and restores its
 * children for the next activation.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class cBombController : cBaseActionItem
{
    #region Fields

    protected GameObject Explosion;
    protected ParticleSystem m_ParticleSystem;
    protected GameObject BombInner;
    protected SpriteRenderer m_SpriteRenderer;

    private bool DestroyStarted;
    private float DestroyStartTime;
    private bool DestroyStartedCoroutine;

    private bool Triggered;
    private Vector3 TargetScale;

    private float ColorChangeSpeed = 0.1f;
    private Color PushColor = Color.black;

    #endregion

    #region Unity Methods

    public void Start()
    {
        base.Start();

        Triggered = false;

        BombInner = transform.FindChild("BombInner").gameObject;
        Explosion = transform.FindChild("Explosion").gameObject;

        // Bomb explode particle system
        m_ParticleSystem = Explosion.GetComponent<ParticleSystem>();
        m_SpriteRenderer = BombInner.GetComponent<SpriteRenderer>();

        TargetScale = new Vector3(1f, 1f, 1f);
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

        BombInner.SetActive(false);

        TargetScale = new Vector3(1, 1, 1);
    }

    public IEnumerator StartDestroyCoroutine()
    {
        yield return new WaitForFixedUpdate();
        StartDestroyTiming();
    }

    public void CalculateDestroy()
    {
        // Unscaled time keeps the 1.5 second fuse independent of Time.timeScale.
        if (DestroyStarted && Time.unscaledTime - DestroyStartTime > 1.5)
        {
            Explosion.transform.localPosition = Vector3.zero;
            gameObject.SetActive(false);

            // The inner sprite is re-enabled and recentred after deactivation so the object starts
            // intact if activated again.
            BombInner.SetActive(true);
            BombInner.transform.localPosition = Vector3.zero;
            BombInner.transform.localRotation = Quaternion.identity;

            m_ParticleSystem.enableEmission = false;
        }
        else if (DestroyStarted)
        {
            m_ParticleSystem.transform.localPosition = BombInner.transform.localPosition;
            m_ParticleSystem.enableEmission = true;
        }
    }

    /// <summary>
    /// Fades the color back to green after being triggered
    /// </summary>
    public void CalculateColor()
    {
        m_SpriteRenderer.color = Color.Lerp(m_SpriteRenderer.color, new Color(0, 1, 0), ColorChangeSpeed);
    }

    public void DestroyNow()
    {
        // The inner sprite is hidden once timing starts, so repeated calls, such as one per Update
        // while NewWaveCreated stays true, do not restart the fuse.
        if (BombInner.activeSelf)
        {
            StartDestroyTiming();
        }
    }

    public void FixedUpdate()
    {
        // Control destroying timing and effect
        CalculateDestroy();

        // Control for starting destroing when hitting case
        if (DestroyStartedCoroutine)
        {
            StartCoroutine(StartDestroyCoroutine());
        }
    }

    public void Update()
    {
        CalculateColor();

        // Moves 5% of the remaining gap toward TargetScale each frame, so hits grow the bomb
        // smoothly.
        transform.localScale = Vector3.Lerp(transform.localScale, TargetScale, 0.05f);

        if (GameController.Instance.NewWaveCreated && Triggered)
        {
            DestroyNow();
        }
        else
        {
            base.Update();
        }
    }

    #endregion

    public void OnTriggered(Collider2D _Collision)
    {
        if (_Collision.tag.Equals("Ball"))
        {
            LaserSound1SoundController.Instance.Play();

            m_SpriteRenderer.color = PushColor;
            // Growth stops once x passes 4: starting from 1, the 61st hit reaches about 4.05 and
            // later hits leave it there.
            if (TargetScale.x <= 4)
                TargetScale = new Vector3(TargetScale.x + 0.05f, TargetScale.y + 0.05f, 0);

            Triggered = true;
        }
        else if (_Collision.tag.Equals("Breakable"))
        {
            BombSoundController.Instance.Play();

            // Destrying the breakable items; When colliding
            cBaseDestroyableItem _DestroyableItem = _Collision.gameObject.transform.parent.gameObject.GetComponent<cBaseDestroyableItem>();

            // Adding the item power to the score
            GameGraph.Score += _DestroyableItem.GetBoxPower();

            _DestroyableItem.DestroyNow();
        }
        else if (_Collision.tag.Equals("BallLauncher") || _Collision.tag.Equals("DestroyLaser"))
        {
            DestroyNow();
        }
    }
}

/*
 * Black hole item. A ball entering its trigger plays a sound, turns the sprite black, sets
 * Triggered and tells every active item whose ItemBody lies within 150 units to RunToBlackHole
 * toward this position. Each frame the sprite fades back toward green; once GameController reports
 * NewWaveCreated while triggered, items still within 150 units are told StopToBlackHole and the
 * hole deactivates, which clears Triggered through OnDisable.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class cBlackHoleController : cBaseActionItem
{
    #region Fields

    protected SpriteRenderer m_SpriteRenderer;

    private bool Triggered;
    private float ColorChangeSpeed = 0.1f;
    private Color PushColor = Color.black;

    #endregion

    #region Unity_Methods

    public void Start()
    {
        base.Start();
        Triggered = false;

        m_SpriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Fades the color back to green after being triggered
    /// </summary>
    public void CalculateColor()
    {
        // Lerp by 0.1 each frame covers a tenth of the remaining gap: from black the green channel
        // reads 0.1 after one frame and 0.19 after two.
        m_SpriteRenderer.color = Color.Lerp(m_SpriteRenderer.color, new Color(0, 1, 0), ColorChangeSpeed);
    }

    public void OnDisable()
    {
        // Reset so a reactivated hole does not release items on its first frame.
        Triggered = false;
    }

    public void Update()
    {
        CalculateColor();

        if (GameController.Instance.NewWaveCreated && Triggered)
        {
            // Is there any destroyable item controller near, if thetre is then, make moving to the blackHole
            for (int i = 0; i < GameController.Instance.DestroyableItemControllerList.Count; i++)
            {
                // Here distance is taken from the item's own root position, while the trigger
                // handler measured from its ItemBody.
                if (GameController.Instance.DestroyableItemControllerList[i].gameObject.activeInHierarchy)
                {
                    float _Distance = Vector3.Distance(GameController.Instance.DestroyableItemControllerList[i].gameObject.transform.position, transform.position);
                    if (_Distance < 150f)
                    {
                        GameController.Instance.DestroyableItemControllerList[i].StopToBlackHole();
                    }
                }
            }
            gameObject.SetActive(false);
        }
        else
        {
            // Base update runs only while the hole is not releasing items.
            base.Update();
        }
    }

    #endregion

    #region Triggers

    private void OnTriggerEnter2D(Collider2D _Collision)
    {
        if (_Collision.tag.Equals("Ball"))
        {
            BlackHoleSoundController.Instance.Play();

            // Changing Color
            m_SpriteRenderer.color = PushColor;
            Triggered = true;

            // Is there any destroyable item in the scene, if there is then add a position to control near 
            for (int i = 0; i < GameController.Instance.DestroyableItemControllerList.Count; i++)
            {
                if (GameController.Instance.DestroyableItemControllerList[i].ItemBody.activeInHierarchy)
                {
                    float _Distance = Vector3.Distance(GameController.Instance.DestroyableItemControllerList[i].ItemBody.gameObject.transform.position, transform.position);
                    if (_Distance < 150f)
                    {
                        // Running to the black hole position like close
                        GameController.Instance.DestroyableItemControllerList[i].RunToBlackHole(transform.position);
                    }
                }
            }
        }
        else if (_Collision.tag.Equals("BallLauncher") || _Collision.tag.Equals("DestroyLaser"))
        {
            // Launcher or laser contact removes the hole without pulling anything.
            gameObject.SetActive(false);
        }
    }

    #endregion
}

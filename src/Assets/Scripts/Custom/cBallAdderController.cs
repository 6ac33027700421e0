/*
 * Pickup item: when a ball enters its trigger it plays a sound, spawns one extra ball at
 * GameController's gun position with the current level's mass and scale, and deactivates itself.
 */
using UnityEngine;

public class cBallAdderController : cBaseActionItem
{
    public void Start()
    {
        base.Start();
    }

    private void OnTriggerEnter2D(Collider2D _Collision)
    {
        if (_Collision.tag.Equals("Ball"))
        {
            LaserSound3SoundController.Instance.Play();

            // Ball Created
            BallFactory.CreateBall(GameController.Instance.GunPosition.x,
                GameController.Instance.GunPosition.y, GameController.CurrentLevel.BallMass, GameController.CurrentLevel.BallScale);

            // Object distroyed
            gameObject.SetActive(false);
        }
        else if (_Collision.tag.Equals("BallLauncher") || _Collision.tag.Equals("DestroyLaser"))
        {
            // Launcher or laser contact removes it without adding a ball.
            gameObject.SetActive(false);
        }
    }
}

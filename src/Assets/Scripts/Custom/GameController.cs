using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the level flow: wave spawning, ball relaunching, level up and game over. Level and
/// CurrentLevel are static and survive scene reloads.
/// </summary>
public class GameController : MonoBehaviour
{
    #region Fields

    public static GameController Instance;
    public static cLevel CurrentLevel;

    // Level ID
    public int WaveCount;
    /// <summary>
    /// Update starts a wave whenever this differs from WaveCount. CreateWave raises it, and the
    /// wave coroutine copies it back.
    /// </summary>
    public int TargetWaveCount;

    public bool GunTransforming;

    /// <summary>
    /// Top laser gun position setted to max ball x position
    /// </summary>
    public bool GunPositionSetted;

    /// <summary>
    /// Control for new wave creation in the level
    /// </summary>
    public bool NewWaveCreated;

    /// <summary>
    /// Control if any balls are colliding last 5 seconds
    /// </summary>
    public float LastCollideTime;

    /// <summary>
    /// Zero item wait timer control
    /// </summary>
    public float LastControlTime;

    /// <summary>
    /// List of destroyable items in the scene
    /// </summary>
    public List<cBaseDestroyableItem> DestroyableItemControllerList;

    /// <summary>
    /// List of balls in the scene
    /// </summary>
    public List<cBallController> BallControllerList;

    /// <summary>
    /// Top collider object
    /// </summary>
    public EdgeCollider2D GameBoxUpperEdgeCollider;

    /// <summary>
    /// Level up text
    /// </summary>
    private TextMesh LevelText;

    /// <summary>
    /// Level game vary position
    /// </summary>
    public Vector3 GunPosition;

    /// <summary>
    /// Control for new level going
    /// </summary>
    private float NextLevelTimer;
    private bool GoingNextLevel;

    /// <summary>
    /// Lock the screen until createing wave
    /// </summary>
    private bool m_UserLocked = true;

    /// <summary>
    /// Wait time for random the ball motion for avoid the repetative moving
    /// </summary>
    private float ChangeVelocityWaitTime = 5;

    /// <summary>
    /// Item width horizontal size
    /// </summary>
    public static float ItemWidth = 50;

    /// <summary>
    /// Current level ID
    /// </summary>
    public static int Level = 1;

    #endregion

    #region Unity Methods

    public void Awake()
    {
        Instance = this;

        GoingNextLevel = false;
    }

    /// <summary>
    /// Level starts from the saved MaxLevel, so play resumes at the highest level reached.
    /// </summary>
    public void Start()
    {
        // Level and score are taken from the saved settings
        Level = GameGraph.Setting.MaxLevel;
        GameGraph.Score = GameGraph.Setting.MaxScore;

        LevelText = GameObject.FindGameObjectWithTag("LevelText").GetComponent<TextMesh>();

        CurrentLevel = LevelConfig.GetLevelDetailByLevel(Level);
        if (CurrentLevel != null)
        {
            // Setitng dynamic texts for level properties
            GameGraph.BallMassText.text = "B.Mass : " + CurrentLevel.BallMass.ToString();
            GameGraph.BallRadiusText.text = "B.Radius : " + CurrentLevel.BallScale.ToString();
            GameGraph.BallSpeedText.text = "B.Speed : " + CurrentLevel.BallSpeed.ToString();

            GameGraph.LevelUpWaveText.text = "Defence " + CurrentLevel.WaveCount.ToString() + " Wave";
        }

        InitGameArea();
        InitNewGame();

        // Level up pencel image setted level
        if (CurrentLevel.Level.ToString().Length > 1)
        {
            // Two-digit levels get one leading space fewer so the number stays aligned: 5 gets
            // three spaces, 12 gets two.
            LevelText.text = "Level\n  " + CurrentLevel.Level.ToString();
        }
        else
        {
            LevelText.text = "Level\n   " + CurrentLevel.Level.ToString();
        }
    }

    public void InitGameArea()
    {
        GameObject _GameBox = GameObject.FindGameObjectWithTag("GameBox");
        GameObject _GameBoxUpper = GameObject.FindGameObjectWithTag("GameBoxUpper");

        GameBoxUpperEdgeCollider = _GameBoxUpper.GetComponent<EdgeCollider2D>();

        if (_GameBox != null)
        {
            _GameBox.transform.localScale = new Vector3(8, 10, 0);
            _GameBoxUpper.transform.localScale = new Vector3(8, 10, 0);
        }
    }

    /// <summary>
    /// Both counters are zero, so Update starts no wave until CreateWave raises TargetWaveCount.
    /// </summary>
    public void InitNewGame()
    {
        // Level rotationing stoped
        WaveCount = 0;
        TargetWaveCount = 0;

        UserLocked = true;

        GunTransforming = false;

        // Creating destroyable items list
        LastCollideTime = Time.fixedTime;
        DestroyableItemControllerList = new List<cBaseDestroyableItem>();
        BallControllerList = new List<cBallController>();

        // Only x is later replaced, from the first ball reported after a wave. y stays at -250.
        GunPosition = new Vector3(0, -250, 0);

        GameGraph.MaxScore.text = "Max Score : " + GameGraph.Setting.MaxScore.ToString();
        GameGraph.MaxLevel.text = "Max Level : " + GameGraph.Setting.MaxLevel.ToString();
    }

    public void Update()
    {
        // Level up control
        if (!GoingNextLevel && CurrentLevel != null && Level > CurrentLevel.Level)
        {
            // Set once, so the destroy loop runs a single time. Level exceeds CurrentLevel.Level
            // only after GoNextLevel has incremented it.
            GoingNextLevel = true;
            NextLevelTimer = Time.unscaledTime;

            // Lanunch level up
            for (int i = 0; i < DestroyableItemControllerList.Count; i++)
            {
                DestroyableItemControllerList[i].DestroyNow();
            }
        }

        // Going to the next level
        if (GoingNextLevel && NextLevelTimer + 2.5 < Time.unscaledTime)
        {
            // Reloads 2.5 s of unscaled time after level up, so timeScale does not delay it. Start
            // then reads Level from the saved MaxLevel.
            Application.LoadLevel(Application.loadedLevelName);
        }

        // Runs after the level-up check. Once GoNextLevel has raised Level, GoingNextLevel is
        // already true, and the wave past the last one is never spawned.
        if (TargetWaveCount != WaveCount && !GoingNextLevel)
        {
            // IF there is any ball for waiting for a long, relaunch it
            for (int i = 0; i < BallControllerList.Count; i++)
            {
                BallControllerList[i].Launched = false;
            }

            // Starts once per increment. The coroutine sets WaveCount before its first yield, so
            // this condition is false on the next frame.
            StartCoroutine(CreateWave_Coroutine());
        }
    }

    /// <summary>
    /// ControlRelaunch refreshes LastControlTime only while cTouchControllers.Dead is false. While
    /// Dead, this check passes on every fixed step.
    /// </summary>
    public void FixedUpdate()
    {
        // Control for is there any ball for waiting
        if (Time.fixedTime - LastControlTime > 0.5)
        {
            // When balls is awaiting for a long then order them back
            ControlRelaunch(null);
        }

        // Control for if the buttons of gun is not pushing for a long time
        if (Time.fixedTime - LastCollideTime > ChangeVelocityWaitTime && Instance.UserLocked)
        {
            // Reset so ChangeVelocity runs at most once per ChangeVelocityWaitTime (5 s) while the
            // user is locked.
            LastCollideTime = Time.fixedTime;

            // Changing velocity of the all balls when colliding alot
            for (int i = 0; i < BallControllerList.Count; i++)
            {
                if (BallControllerList[i].IsActive)
                {
                    BallControllerList[i].ChangeVelocity();
                }
            }
        }
        else if (!Instance.UserLocked)
        {
            // While unlocked, the timer is held at now, so the 5 s count starts only once the user
            // is locked.
            LastCollideTime = Time.fixedTime;
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Also reads true while GunTransforming. The setter writes only the stored flag, so assigning
    /// false does not unlock during gun transformation.
    /// </summary>
    public bool UserLocked
    {
        get
        {
            return m_UserLocked || GunTransforming;
        }
        set
        {
            m_UserLocked = value;
        }
    }

    #endregion

    #region Generation

    /// <summary>
    /// The top edge collider is off while items spawn, with 0.3 s margins before and after.
    /// </summary>
    public IEnumerator CreateWave_Coroutine()
    {
        WaveCount = TargetWaveCount;

        // Disable Top Trigger
        GameBoxUpperEdgeCollider.enabled = false;

        yield return new WaitForSeconds(0.3f);

        // how many numbers boxes in a line
        int _BoxCount = UnityEngine.Random.Range(1, 8 + WaveCount / 4);
        // Integer Random.Range excludes the max. Waves 0 to 3 give 1 to 7 items; wave 8 gives up
        // to 9, which is capped to the 8 columns.
        if (_BoxCount > 8)
            _BoxCount = 8;

        bool _BlackHoleCreated = false;
        bool _BombCreated = false;
        bool _RedBombCreated = false;
        bool _RedBomb2Created = false;
        bool _RedPlusCreated = false;
        bool _GreenPlusCreated = false;
        bool _LaserCreated = false;

        // One flag per column. At most 8 items are drawn, so the redraw loop below always finds a
        // free column.
        bool[] _Created = new bool[8];

        // First element is only box
        bool _First = true;

        for (int i = 0; i < _BoxCount; i++)
        {
            // _i coulmn is same being other row
            int _BoxColumn = UnityEngine.Random.Range(0, 8);
            if (_BoxColumn > 7)
                _BoxColumn = 7;
            while (_Created[_BoxColumn])
            {
                _BoxColumn = UnityEngine.Random.Range(0, 8);
                if (_BoxColumn > 7)
                    _BoxColumn = 7;
            }
            _Created[_BoxColumn] = true;

            // Box power setted by wave
            int _Pow = WaveCount;
            // Every tenth wave (10, 20, ...) each item has a 25% chance of double power; wave 20
            // gives 40.
            if (WaveCount % 10 == 0 && WaveCount > 1)
            {
                // Adding twice number of box for level end teatening
                int _CreateHard = UnityEngine.Random.Range(0, 100);
                if (_CreateHard < 25)
                {
                    _Pow = WaveCount * 2;
                }
            }

            int _ItemType = 0;
            if (_First)
            {
                // The first item draws 0 to 149, so it can only be a box, circle or triangle.
                // Later items draw 0 to 209 and can hit special items.
                _ItemType = UnityEngine.Random.Range(0, 150);
                _First = false;
            }
            else
            {
                _ItemType = UnityEngine.Random.Range(0, 210);
            }

            // Bands: 0-100 box, 101-125 circle, 126-150 triangle, 151-160 black hole, five-wide
            // bands up to 195 for specials, 196-209 ball adder. A special already made this wave
            // falls through to a plain box.
            if (_ItemType < 101)
            {
                DestroyableItemFactory.CreateBox(_BoxColumn, 0, _Pow, WaveCount);
            }
            else if (_ItemType > 100 && _ItemType < 126)
            {
                DestroyableItemFactory.CreateCircle(_BoxColumn, 0, _Pow, WaveCount);
            }
            else if (_ItemType > 125 && _ItemType < 151)
            {
                cTringleControllers _TringleControllers = DestroyableItemFactory.CreateTringle(_BoxColumn, 0, _Pow, WaveCount);

                int _TringleType = UnityEngine.Random.Range(0, 4);
                if (_TringleType > 3)
                    _TringleType = 3;
                // Stored as 1 to 4.
                _TringleControllers.SetTringleRotationType(_TringleType + 1);
            }
            else if (_ItemType > 150 && !_BlackHoleCreated && _ItemType < 161)
            {
                _BlackHoleCreated = true;
                DestroyableItemFactory.CreateBlackHole(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 160 && !_BombCreated && _ItemType < 166)
            {
                _BombCreated = true;
                DestroyableItemFactory.CreateBomb2(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 165 && !_BombCreated && _ItemType < 171)
            {
                _BombCreated = true;
                DestroyableItemFactory.CreateBomb(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 170 && !_GreenPlusCreated && _ItemType < 176)
            {
                _GreenPlusCreated = true;
                DestroyableItemFactory.CreateGreenPlus(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 175 && !_RedPlusCreated && _ItemType < 181)
            {
                _RedPlusCreated = true;
                DestroyableItemFactory.CreateRedPlus(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 180 && !_RedBombCreated && _ItemType < 186)
            {
                _RedBombCreated = true;
                DestroyableItemFactory.CreateRedBomb(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 185 && !_RedBomb2Created && _ItemType < 191)
            {
                _RedBomb2Created = true;
                DestroyableItemFactory.CreateRedBomb2(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 190 && _ItemType < 196 && !cLaserDestroyerController.Instance.gameObject.activeSelf && !_LaserCreated)
            {
                _LaserCreated = true;
                DestroyableItemFactory.CreateLaserStarter(_BoxColumn, 0, WaveCount);
            }
            else if (_ItemType > 195 && !cLaserDestroyerController.Instance.gameObject.activeSelf)
            {
                DestroyableItemFactory.CreateBallAdder(_BoxColumn, 0, WaveCount);
            }
            else
            {
                DestroyableItemFactory.CreateBox(_BoxColumn, 0, _Pow, WaveCount);
            }
        }

        yield return new WaitForSeconds(0.3f);

        // Enable top trigger to accepting ball in the level
        GameBoxUpperEdgeCollider.enabled = true;

        // Top laser gun position setted to max ball x position
        GunPositionSetted = false;

        // Unlock the user changeing
        UserLocked = false;
    }

    #endregion

    #region BallRelaunching

    /// <summary>
    /// Saves the best score and best level only when they are exceeded. Level is incremented either
    /// way.
    /// </summary>
    public void GoNextLevel()
    {
        if (GameGraph.Setting.MaxScore < GameGraph.Score)
        {
            GameGraph.Setting.MaxScore = GameGraph.Score;
            GameGraph.Setting.Save();
        }

        Level++;
        if (GameGraph.Setting.MaxLevel < Level)
        {
            GameGraph.Setting.MaxLevel = Level;
            GameGraph.Setting.Save();
        }
    }

    public void CreateWave()
    {
        // Level count increasing
        TargetWaveCount++;

        // Passing the level's WaveCount triggers level up instead of showing a wave label. Update
        // then handles the level-up transition.
        if (TargetWaveCount > CurrentLevel.WaveCount)
        {
            GoNextLevel();
        }
        else
        {
            GameGraph.WaveTextMesh.text = "Wave " + TargetWaveCount.ToString();
        }
    }

    public bool IsAnyActiveBall()
    {
        for (int i = 0; i < BallControllerList.Count; i++)
        {
            if (BallControllerList[i].IsActive)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Called with null from the FixedUpdate poll, and with a ball controller when a ball reports
    /// in. Does nothing while cTouchControllers.Dead is set.
    /// </summary>
    public void ControlRelaunch(cBallController _BallController)
    {
        if (!cTouchControllers.Dead)
        {
            LastControlTime = Time.fixedTime;

            bool _AnyBallActive = IsAnyActiveBall();

            // Waiting for relaunch level up
            if (BallControllerList.Count < 1 && !_AnyBallActive && !cTouchControllers.LastChanceIsVisible)
            {
                NewWaveCreated = false;
            }

            if (_BallController != null && !GunPositionSetted)
            {
                GunPositionSetted = true;
                // Only the first ball reported after each wave moves the gun. GunPositionSetted is
                // cleared when the next wave finishes spawning.
                GunPosition = new Vector3(_BallController.transform.position.x, GunPosition.y);
            }

            if (!_AnyBallActive && !NewWaveCreated)
            {
                // Set before CreateWave, so one wave and one new ball are created each time all
                // balls become inactive.
                NewWaveCreated = true;
                CreateWave();

                BallFactory.CreateBall(GunPosition.x, GunPosition.y, CurrentLevel.BallMass, CurrentLevel.BallScale);
            }
            else if (_AnyBallActive)
            {
                NewWaveCreated = false;
            }

            // If any balls is not active only, unlock the user control
            if (!_AnyBallActive && UserLocked && TargetWaveCount == WaveCount && NewWaveCreated && !cTouchControllers.Instance.IsLaunchingBall)
            {
                // Unlocks only after the wave coroutine has caught up, when both counters are
                // equal.
                UserLocked = false;
            }
        }
    }

    #endregion

    /// <summary>
    /// Saves the best level and score once, then clears the score and reloads GameScene.
    /// </summary>
    public static void GameOver()
    {
        VideoScript.Instance.DirectShow();

        // Final result of the level is max level or current
        if (GameGraph.Setting.MaxLevel < Level)
        {
            GameGraph.Setting.MaxLevel = Level;
        }

        if (GameGraph.Setting.MaxScore < GameGraph.Score)
        {
            GameGraph.Setting.MaxScore = GameGraph.Score;
        }

        GameGraph.Setting.Save();

        GameGraph.Score = 0;
        Level = 1;
        CurrentLevel = LevelConfig.GetLevelDetailByLevel(Level);

        GameGraph.MaxScore.text = "Max Score : " + GameGraph.Setting.MaxScore.ToString();
        FacebookManager.Instance.SetScore(GameGraph.Setting.MaxScore);

        Application.LoadLevel("GameScene");
    }
}

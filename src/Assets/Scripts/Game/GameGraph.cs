/*
 * Static hub for game-wide state: settings, gold, ball type, score and cached UI texts. StartUp
 * loads settings, languages, gold, ball IDs and level config, starts music and zeroes the score
 * without touching scene objects. Awake registers the instance and finds the first canvas and its
 * exit panel; Start relies on that canvas to cache the score and stat texts, and also fits the
 * orthographic camera to the screen aspect. Escape opens the exit panel.
 */
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameGraph : MonoBehaviour
{
    public static bool DebugMode = false;
    public static GameGraph Instance;
    public static cBallID BallType;
    public static cSettingEntity Setting;
    public static cGoldEntity Gold;
    public static int SaveCount = 1;
    public static Canvas GameCanvas;

    public static Text MaxScore;
    public static Text MaxLevel;
    public static Text ScoreText;
    public static Text BallMassText;
    public static Text BallSpeedText;
    public static Text BallRadiusText;
    public static TextMesh LevelUpWaveText;
    public static TextMesh WaveTextMesh;

    public GameObject ExitPanel;

    private static int m_Score = 0;

    public void Awake()
    {
        Instance = this;
        GameCanvas = FindObjectOfType<Canvas>();
        ExitPanel = GameCanvas.transform.Find("EndPanel3").gameObject;
    }

    public static void Reset()
    {
        // Only the backing field is cleared; any score text keeps its old value until Score is
        // set.
        m_Score = 0;
    }

    public static void StartUp()
    {
        Setting = cSettingEntity.GetSettingEntity();

        // Language
        LanguageManager.InitializeLanguages();

        // GoldEntity
        Gold = cGoldEntity.GetGoldEntity();

        BallIDs.Initialize();
        LevelConfig.Initialize();

        // Music control
        GameMusicController.Instance.Play();

        Reset();
    }

    public void Start()
    {
        float width = Screen.width;
        float height = Screen.height;
        float aspectratio = width / height;

        float maxsize = 320f;
        float _4_3 = 3f / 4f;
        float _2_3 = 2f / 3f;
        float _5_8 = 5f / 8f;
        float _3_5 = 3f / 5f;
        float _9_16 = 9f / 16f;

        // Aspect is width over height, so portrait screens fall below 1: 768x1024 gives 0.75 and
        // size 350, 1080x1920 gives 0.5625 and size 355.
        if (aspectratio >= _4_3)
        {
            maxsize = 350f;
        }
        else if (aspectratio >= _2_3)
        {
            maxsize = 335f;
        }
        else if (aspectratio >= _5_8)
        {
            maxsize = 320f;
        }
        else if (aspectratio >= _3_5)
        {
            maxsize = 333f;
        }
        else if (aspectratio >= _9_16)
        {
            maxsize = 355f;
        }
        else
        {
            // Screens narrower than 9:16 grow the size in proportion: 1080x2160 gives 0.625 / 0.5
            // = 1.25, so 400.
            float _5_8Ratio = _5_8 / ((float)Screen.width / (float)Screen.height);
            maxsize = _5_8Ratio * 320f;
        }

        // Area size scaling
        Camera.main.orthographicSize = maxsize;

        MaxScore = GameCanvas.transform.FindChild("MaxScore").gameObject.GetComponent<Text>();
        MaxLevel = GameCanvas.transform.FindChild("MaxLevel").gameObject.GetComponent<Text>();
        ScoreText = GameCanvas.transform.FindChild("ScoreText").gameObject.GetComponent<Text>();
        BallMassText = GameCanvas.transform.FindChild("BallMassText").gameObject.GetComponent<Text>();
        BallSpeedText = GameCanvas.transform.FindChild("BallSpeedText").gameObject.GetComponent<Text>();
        BallRadiusText = GameCanvas.transform.FindChild("BallRadiusText").gameObject.GetComponent<Text>();
        LevelUpWaveText = GameObject.FindGameObjectWithTag("ResistText").gameObject.GetComponent<TextMesh>();
        WaveTextMesh = GameObject.FindGameObjectWithTag("WaveTextMesh").gameObject.GetComponent<TextMesh>();

        if (FB.IsLoggedIn)
        {
            // When FB reports a login the ball stat texts are hidden, though their references stay
            // cached.
            GameCanvas.transform.FindChild("BallMassText").gameObject.SetActive(false);
            GameCanvas.transform.FindChild("BallSpeedText").gameObject.SetActive(false);
            GameCanvas.transform.FindChild("BallRadiusText").gameObject.SetActive(false);
        }

        MaxScore.text = "Max Score : " + Setting.MaxScore.ToString();

        // Re-running the setter shows a score set before ScoreText was cached, since the setter
        // skips the text while it is null.
        Score = m_Score;

        // Ensures the scene starts at normal game speed.
        Time.timeScale = 1;
    }

    public static int Score
    {
        get
        {
            return m_Score;
        }
        set
        {
            m_Score = value;
            if (ScoreText != null)
            {
                ScoreText.text = m_Score.ToString();
            }
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            cExitPanelScript.Instance.gameObject.SetActive(true);
        }
    }
}

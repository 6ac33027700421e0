/*
 * Start menu that shows GameGraph.Setting's MaxScore and MaxLevel. It sets the game type before
 * loading "GameScene" and opens the exit panel on Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScreen : MonoBehaviour 
{		
	public static StartScreen Instance;

	Text ScoreText;
	Text LevelText;

	public void Awake()
	{
		Instance = this;	
	}

	// Use this for initialization
	void Start () {
		ScoreText = FindObjectOfType<Canvas>().transform.FindChild("ScoreText").gameObject.GetComponent<Text>();
		LevelText = FindObjectOfType<Canvas>().transform.FindChild("Level").gameObject.GetComponent<Text>();

		GameGraph.StartUp();
		RefreshScore();
	}

	/// <summary>
	/// Start must run first, because the Text references are looked up there.
	/// </summary>
	public void RefreshScore()
	{
		ScoreText.text = "Score " + GameGraph.Setting.MaxScore.ToString();
		LevelText.text = "Level " + GameGraph.Setting.MaxLevel.ToString();
	}

	public void StartDynamicGame()
	{
		// GameType is 2 here and 1 in StartRigidGame; both use the standard ball.
		GameGraph.Setting.GameType = 2;
		GameGraph.BallType = BallIDs.StandartBall;

		Application.LoadLevel("GameScene");
	}

	public void StartRigidGame()
	{
		GameGraph.Setting.GameType = 1;
		GameGraph.BallType = BallIDs.StandartBall;

		Application.LoadLevel("GameScene");
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			cExitPanelScript.Instance.gameObject.SetActive(true);
		}
	}

}

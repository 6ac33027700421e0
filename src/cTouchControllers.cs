/*
 * Turns mouse or touch drags into a launch direction, fires the player's balls one after another,
 * and ends the run when a breakable item reaches this object's trigger. Update polls input, clears
 * the drag line when the aim is invalid, and shows the count of unlaunched balls near the gun.
 * Releasing a valid drag locks user input and starts launching, which FixedUpdate carries out. The
 * static flags and DestroyableList are shared with other code and reset in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cTouchControllers : MonoBehaviour {

	public static bool LastChance = false;
	public static bool LastChanceIsVisible = false;

	public static cTouchControllers Instance;
	public static List<cBaseDestroyableItem> DestroyableList;

	// Public Variables
	public bool IsPushed; 
	public bool Active; 
	public Vector3 Direction;

	/// <summary>
	/// Index into GameController.Instance.BallControllerList of the next ball to launch.
	/// FixedUpdate resets it to 0 whenever no launch is running.
	/// </summary>
	private int m_BallIndex;

	// Private Variables
	private GameObject FirstTouchPointerSprite; 
	private GameObject BallText;
	private TextMesh BallTextMesh;
	private LineRenderer TouchLine;

	public static bool Dead = false;

	public bool IsLaunchingBall = false;
	private float m_LastLaunchTime;

	private Vector3 mFirstPoint;

	public void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	public void Start () {
		Dead = false;
		IsPushed = false;
		DestroyableList = new List<cBaseDestroyableItem>();

		LastChance = false;
		LastChanceIsVisible = false;

		FirstTouchPointerSprite = transform.FindChild("FirstPointBall").gameObject;
		BallText = transform.FindChild("BallText").gameObject;
		BallTextMesh = BallText.GetComponent<TextMesh>();
		TouchLine = FirstTouchPointerSprite.GetComponent<LineRenderer>();

		IsLaunchingBall = false;
		m_LastLaunchTime = Time.unscaledTime;
	}

	public void Update() {
		ControlTouch();

		if(Active == false) {
			TouchLine.SetPosition(0, Vector3.zero);
			TouchLine.SetPosition(1, Vector3.zero);
		}

		int __BallCount = 0;

		for(int i=0; i<GameController.Instance.BallControllerList.Count; i++) {
			if(GameController.Instance.BallControllerList[i].Launched == false) {
				__BallCount++;
			}
		}

		BallTextMesh.text = "x" + __BallCount;

		// Moves the count label 5% of the remaining distance each frame toward a point 15 units
		// above the gun and 10 times BallScale to its right.
		BallText.transform.position = Vector3.Lerp(BallText.transform.position,
		                                           new Vector2(GameController.Instance.GunPosition.x + (10 * GameController.CurrentLevel.BallScale),
		                                                       GameController.Instance.GunPosition.y + 15),0.05f);
	}

	public void FixedUpdate() {
			// Launch Ball
			if(IsLaunchingBall) {
				if(m_BallIndex<GameController.Instance.BallControllerList.Count) {
					// A ball waits at its index until it is inactive and the launch gap has
					// passed. The gap is 0.05 times BallScale times 500 over BallSpeed seconds, so
					// BallScale 1 and BallSpeed 1000 give 0.025 seconds.
					if(GameController.Instance.BallControllerList[m_BallIndex].IsActive == false &&
					   (Time.unscaledTime - m_LastLaunchTime) > (0.05f * GameController.CurrentLevel.BallScale * (500f/GameController.CurrentLevel.BallSpeed))) {
						GameController.Instance.BallControllerList[m_BallIndex].LaunchBall(Direction);
						m_BallIndex = m_BallIndex + 1;
						m_LastLaunchTime = Time.unscaledTime;
					}
				} else {
					// After the last ball, launching ends and Direction is cleared until the next
					// drag sets it.
					IsLaunchingBall = false;
					Direction = Vector3.zero;
				}
			} else {
				m_BallIndex = 0;
			}
	}

	public void StartAction(Vector3 _Direction) {
		GameController.Instance.UserLocked = true;
		IsLaunchingBall = true;
	}

	private void ControlTouch() {

		// Input is read only while the user is not locked, the last-chance panel is hidden and the
		// exit panel is inactive. Button down, up and held are checked in that order.
		if((GameController.Instance.UserLocked == false) && (LastChanceIsVisible == false) && 
		   (cExitPanelScript.Instance.gameObject.activeInHierarchy == false)) {
			if(Input.GetMouseButtonDown(0)) {
				PointerDown();
			} else if (Input.GetMouseButtonUp(0)) {
				PointerUp();
			} else if (Input.GetMouseButton(0)) {
				PointerMove();
			}
		}
	}

	// Down Touch
	public void PointerDown() {
		IsPushed = true;
		Active = false;

		// Set First Point
		mFirstPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mFirstPoint.z = 0f;

		// Get First Point Pointer
		FirstTouchPointerSprite.transform.position = mFirstPoint;

		// Active First Pointer
		FirstTouchPointerSprite.gameObject.SetActive(true);
	}
	
	// Up Touch
	public void PointerUp() {
		FirstTouchPointerSprite.gameObject.SetActive(false);

		if(IsPushed) {
			IsPushed = false;
		}

		// Releasing launches only when the last move left Active true: a drag of at least 20 units
		// within 100 degrees of straight up.
		if(Active) {
			Active = false;
			StartAction(Direction);
		}
	}
	
	// Move
	public void PointerMove() {
		if(IsPushed) {
			Vector3 __SecondPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			__SecondPoint.z = 0f;

			TouchLine.SetPosition(0, mFirstPoint);
			TouchLine.SetPosition(1, __SecondPoint);	

			float __Distance = Vector2.Distance(new Vector2(mFirstPoint.x,mFirstPoint.y), new Vector2(__SecondPoint.x,__SecondPoint.y));

			// Drags shorter than 20 world units count as no aim.
			if(__Distance < 20) {
				Active = false;
				return;
			}

			// TouchType 1 aims along the drag, and TouchType 2 aims opposite to it.
			if(GameGraph.Setting.TouchType == 1) {
				Direction = new Vector3(__SecondPoint.x - mFirstPoint.x, __SecondPoint.y - mFirstPoint.y,0);
			} else if(GameGraph.Setting.TouchType == 2) {
				Direction = new Vector3(mFirstPoint.x - __SecondPoint.x, mFirstPoint.y - __SecondPoint.y,0);
			}

			float __Angle = Vector3.Angle(Direction,Vector3.up);

			if(Direction.x == 0 && Direction.y == 0) {
				__Angle = 0;
				Direction.y = 1;
			}

			// Between 75 and 100 degrees the shot stays valid and is clamped below. Beyond 100
			// degrees it is invalid, though the clamp still runs.
			if(__Angle > 100) {
				Active = false;
			} else {
				Active = true;
			}

			// Clamps to 75 degrees on the drag's side. For example, a drag straight right with
			// TouchType 1 becomes (sin 75°, cos 75°), about (0.97, 0.26).
			if(__Angle > 75 && __SecondPoint.x >= mFirstPoint.x) {

				__Angle = 75;

				if(GameGraph.Setting.TouchType == 1) {
					Direction = new Vector3(Mathf.Sin(__Angle*Mathf.Deg2Rad), Mathf.Cos(__Angle*Mathf.Deg2Rad), 0);
				} else if(GameGraph.Setting.TouchType == 2) {
					Direction = new Vector3(-Mathf.Sin(__Angle*Mathf.Deg2Rad), Mathf.Cos(__Angle*Mathf.Deg2Rad), 0);
				}
			}

			if(__Angle > 75 && __SecondPoint.x <= mFirstPoint.x) {
				
				__Angle = 75;

				if(GameGraph.Setting.TouchType == 1) {
					Direction = new Vector3(-Mathf.Sin(__Angle*Mathf.Deg2Rad), Mathf.Cos(__Angle*Mathf.Deg2Rad), 0);
				} else if(GameGraph.Setting.TouchType == 2) {
					Direction = new Vector3(Mathf.Sin(__Angle*Mathf.Deg2Rad), Mathf.Cos(__Angle*Mathf.Deg2Rad), 0);
				}
				
			}
		}
	}

	public void OnTriggerEnter2D(Collider2D _Collider2D) {
		if(_Collider2D.tag.Equals("Ball")) {
			cBallController __BallController = _Collider2D.gameObject.GetComponent<cBallController>();

			// A ball reaching this trigger returns to the start position when its controller
			// allows it.
			if(__BallController.CanGotoStartPos()) {
				__BallController.GotoStartPos();
			}
		} else if(_Collider2D.tag.Equals("Breakable")) {
			// Without LastChance, contact records the item and opens EndPanel. With LastChance, it
			// saves the best level and score, destroys every item, resets the score and sets the
			// level to 1, then opens EndPanel2.
			if(LastChance == false) {
				Dead = true;
				LastChanceIsVisible = true;
				DestroyableList.Add(_Collider2D.transform.parent.gameObject.GetComponent<cBaseDestroyableItem>());
				Canvas.FindObjectOfType<Canvas>().transform.FindChild("EndPanel").gameObject.SetActive(true);
			} else {

				Dead = true;
				LastChanceIsVisible = true;

				if(GameGraph.Setting.MaxLevel < GameController.Level) {
					GameGraph.Setting.MaxLevel = GameController.Level;
				}

				if(GameGraph.Setting.MaxScore < GameGraph.Score) {
					GameGraph.Setting.MaxScore = GameGraph.Score;
				}

				GameGraph.Setting.Save();

				GameGraph.MaxScore.text = "Max Score : " + GameGraph.Setting.MaxScore;

				for(int i = 0; i < GameController.Instance.DestroyableItemControllerList.Count; i++) {
					GameController.Instance.DestroyableItemControllerList[i].DestroyNow();
				}

				GameGraph.Score = 0;

				GameController.Level = 1;
				GameController.CurrentLevel = LevelConfig.GetLevelDetailByLevel(GameController.Level);

				Canvas.FindObjectOfType<Canvas>().transform.FindChild("EndPanel2").gameObject.SetActive(true);
			}
		}
	}
}

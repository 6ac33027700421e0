/*
 * Register maps each scene name to a builder method in Engine.Scenes and puts the ball builder and
 * a sprite into Engine.Resources. Each builder creates objects with the names, tags and components
 * the game scripts look for, and it wires buttons to script methods through onClick.AddListener.
 * The helpers layer on each other: MakeUI puts a RectTransform first, and MakeLabel and MakeButton
 * add a Text or an Image plus a Button. Blank makes the named 1x1 sprites that items carry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The game's three scenes and its prefabs, built in code as the scripts look them up. The art is blank.
public static class Scenes
{
	public static void Register () {
		// These keys must match the names given to Engine.LoadNow, as Host's constructor does with
		// "SplashScreen".
		Engine.Scenes["SplashScreen"] = BuildSplashScreen;
		Engine.Scenes["StartScreen"] = BuildStartScreen;
		Engine.Scenes["GameScene"] = BuildGameScene;
		// The ball is registered as a builder wrapped by Engine.Prefab under a resource path, not
		// as a built object.
		Engine.Resources["Prefabs/Ball"] = Engine.Prefab (BuildBall);
		Engine.Resources["Images/Ball1"] = Blank ("Ball1");
	}

	static void BuildSplashScreen () {
		GameObject __Canvas = MakeUI ("Canvas", null, typeof (Canvas));
		GameObject __Container = MakeUI ("LoadingProgressContainer", __Canvas);
		((RectTransform)__Container.transform).sizeDelta = new Vector2 (400, 20);
		MakeUI ("LoadingProgress", __Container);

		// The music and sounds come first: the splash screen starts the music
		GameObject __Sounds = Make ("GeneralSoundContainer", null, typeof (GeneralSoundContainer));
		// Each sound controller gets its own child with an AudioSource, named after its type, e.g.
		// GeneralSoundContainer/BallSoundController.
		foreach (Type __Type in new Type[] { typeof (GameMusicController), typeof (BallSoundController), typeof (BlackHoleSoundController),
		                                     typeof (BombSoundController), typeof (LaserSound1SoundController), typeof (LaserSound2SoundController),
		                                     typeof (LaserSound3SoundController) }) {
			Make (__Type.Name, __Sounds, __Type, typeof (AudioSource));
		}
		// FacebookManager calls DontDestroyOnLoad in its Awake, so it carries on into later
		// scenes; only this scene builds one.
		Make ("FacebookManager", null, typeof (FacebookManager));
		Make ("SplashScreen", null, typeof (SplashScreen));
	}

	static void BuildStartScreen () {
		// The StartScreen component is fetched first because the buttons below take its methods as
		// listeners.
		StartScreen __StartScreen = Make ("StartScreen", null, typeof (StartScreen)).GetComponent<StartScreen> ();
		Make ("Main Camera", null, typeof (Camera)).tag = "MainCamera";
		GameObject __Canvas = MakeUI ("Canvas", null, typeof (Canvas));
		MakeLabel ("ScoreText", __Canvas);
		MakeLabel ("Level", __Canvas);

		Button __Dynamic = MakeButton ("Dynamic", __Canvas);
		__Dynamic.onClick.AddListener (__StartScreen.StartDynamicGame);
		// Each game-type button carries a child "Text" label with cButtonText.
		MakeLabel ("Text", __Dynamic.gameObject).gameObject.AddComponent<cButtonText> ();
		Button __Rigid = MakeButton ("Rigid", __Canvas);
		__Rigid.onClick.AddListener (__StartScreen.StartRigidGame);
		MakeLabel ("Text", __Rigid.gameObject).gameObject.AddComponent<cButtonText> ();

		Button __Sound = MakeButton ("SoundButton", __Canvas);
		// The on and off images are separate blank sprites, SoundOn and SoundOff.
		cSoundButtonScript __SoundScript = __Sound.gameObject.AddComponent<cSoundButtonScript> ();
		__SoundScript.EnabledImage = Blank ("SoundOn");
		__SoundScript.DisabledImage = Blank ("SoundOff");
		__Sound.onClick.AddListener (__SoundScript.OnClick);

		Button __HelpButton = MakeButton ("HelpButton", __Canvas);
		// The listener is a method of a component added to the same button.
		__HelpButton.onClick.AddListener (__HelpButton.gameObject.AddComponent<cHelpButton> ().Show);
		// Help is an Image panel under the canvas with its own Exit button, at Canvas/Help/Exit.
		Button __HelpExit = MakeButton ("Exit", MakeUI ("Help", __Canvas, typeof (Image)));
		__HelpExit.onClick.AddListener (__HelpExit.gameObject.AddComponent<cHelp> ().Exit);

		Button __ResetButton = MakeButton ("ResetButton", __Canvas);
		__ResetButton.onClick.AddListener (__ResetButton.gameObject.AddComponent<cResetButton> ().Click);
		// cResetPanelScript hides its panel in Start, so its Yes and No buttons can only be found
		// once something shows it.
		cResetPanelScript __ResetPanel = MakeUI ("ResetPanel", __Canvas, typeof (Image), typeof (cResetPanelScript)).GetComponent<cResetPanelScript> ();
		MakeButton ("Yes", __ResetPanel.gameObject).onClick.AddListener (__ResetPanel.OnClickYes);
		MakeButton ("No", __ResetPanel.gameObject).onClick.AddListener (__ResetPanel.OnClickNo);

		MakeExitPanel ("ExitPanel", __Canvas);

		// Each of the four panels is a button wired to its own click method on the one
		// cReklamManager.
		cReklamManager __Reklam = MakeUI ("Reklam", __Canvas, typeof (cReklamManager)).GetComponent<cReklamManager> ();
		MakeButton ("ReklamPanel1", __Reklam.gameObject).onClick.AddListener (__Reklam.Reklam1Click);
		MakeButton ("ReklamPanel2", __Reklam.gameObject).onClick.AddListener (__Reklam.Reklam2Click);
		MakeButton ("ReklamPanel3", __Reklam.gameObject).onClick.AddListener (__Reklam.Reklam3Click);
		MakeButton ("ReklamPanel4", __Reklam.gameObject).onClick.AddListener (__Reklam.Reklam4Click);
	}

	static void BuildGameScene () {
		Make ("Main Camera", null, typeof (Camera)).tag = "MainCamera";
		GameObject __Canvas = MakeUI ("Canvas", null, typeof (Canvas));
		foreach (string __Name in new string[] { "MaxScore", "MaxLevel", "ScoreText", "BallMassText", "BallSpeedText", "BallRadiusText" }) {
			MakeLabel (__Name, __Canvas);
		}

		// EndPanel is hidden after its buttons are added. Find returns only active objects, so
		// "click Canvas/EndPanel/LastChance" fails until the game shows the panel.
		GameObject __EndPanel = MakeUI ("EndPanel", __Canvas, typeof (Image), typeof (cLastChanceScript));
		cLastChanceScript __LastChance = __EndPanel.GetComponent<cLastChanceScript> ();
		MakeButton ("LastChance", __EndPanel).onClick.AddListener (__LastChance.OnClickLastChance);
		MakeButton ("GoBack", __EndPanel).onClick.AddListener (__LastChance.OnClickGoBack);
		__EndPanel.SetActive (false);
		GameObject __EndPanel2 = MakeUI ("EndPanel2", __Canvas, typeof (Image));
		// EndPanel2's GoBack is wired to the cLastChanceScript on EndPanel, since EndPanel2 has
		// none of its own.
		MakeButton ("GoBack", __EndPanel2).onClick.AddListener (__LastChance.OnClickGoBack);
		__EndPanel2.SetActive (false);
		// EndPanel3 reuses the Yes/No exit panel layout.
		MakeExitPanel ("EndPanel3", __Canvas);

		GameObject __Target = MakeUI ("TargetScore", __Canvas, typeof (CanvasGroup), typeof (cTargetScore));
		// TargetScore starts at y 380, with TargetIncY set to 100.
		__Target.transform.localPosition = new Vector3 (0, 380, 0);
		__Target.GetComponent<cTargetScore> ().TargetIncY = 100;
		MakeUI ("ProfileImage", __Target, typeof (Image));
		MakeLabel ("FriendScoreText", __Target);
		MakeLabel ("InfoText", __Target);

		// GameController.Start reads the texts that GameGraph.Start finds
		Make ("GameGraph", null, typeof (GameGraph));
		Make ("GameController", null, typeof (GameController));
		// These text meshes are looked up by tag, so each tag must be set.
		Make ("LevelText", null, typeof (TextMesh)).tag = "LevelText";
		Make ("ResistText", null, typeof (TextMesh)).tag = "ResistText";
		Make ("WaveTextMesh", null, typeof (TextMesh)).tag = "WaveTextMesh";
		Make ("GameBox", null).tag = "GameBox";
		Make ("GameBoxUpper", null, typeof (EdgeCollider2D)).tag = "GameBoxUpper";

		// The launcher is a trigger circle at y -250; the land command moves a ball to this height
		// before touching it.
		GameObject __Launcher = Make ("BallLauncher", null, typeof (CircleCollider2D), typeof (cTouchControllers));
		__Launcher.tag = "BallLauncher";
		__Launcher.transform.localPosition = new Vector3 (0, -250, 0);
		__Launcher.GetComponent<CircleCollider2D> ().isTrigger = true;
		Make ("FirstPointBall", __Launcher, typeof (SpriteRenderer), typeof (LineRenderer));
		Make ("BallText", __Launcher, typeof (TextMesh));
		Make ("AimLine", null, typeof (LineRenderer), typeof (cAimLine)).GetComponent<cAimLine> ().DotMaterial = new Material ();

		// The laser is a trigger tagged DestroyLaser. Its OnTriggerEnter2D reacts only to
		// colliders tagged Breakable, which BuildItem gives to item bodies.
		GameObject __Laser = Make ("Laser", null, typeof (BoxCollider2D), typeof (cLaserDestroyerController));
		__Laser.tag = "DestroyLaser";
		__Laser.GetComponent<BoxCollider2D> ().isTrigger = true;
		Make ("VideoScript", null, typeof (VideoScript));

		// The pool holds 8 of each kind, and each Pooled field gets a builder wrapped by
		// Engine.Prefab.
		Pooling __Pooling = Make ("Pooling", null, typeof (Pooling)).GetComponent<Pooling> ();
		__Pooling.PooledAmount = 8;
		__Pooling.PooledBox = Engine.Prefab (() => BuildItem ("Box", typeof (cBoxController), typeof (BoxCollider2D)));
		__Pooling.PooledCircle = Engine.Prefab (() => BuildItem ("Circle", typeof (cCircleController), typeof (CircleCollider2D)));
		__Pooling.PooledTringle = Engine.Prefab (() => BuildItem ("Tringle", typeof (cTringleControllers), typeof (BoxCollider2D)));
		__Pooling.PooledBlackHole = Engine.Prefab (() => BuildTrigger ("BlackHole", typeof (cBlackHoleController)));
		__Pooling.PooledBomb = Engine.Prefab (() => BuildBomb ("Bomb", typeof (cBombController), "BombInner", typeof (cBombControllerInner)));
		__Pooling.PooledBomb2 = Engine.Prefab (() => BuildBomb ("Bomb2", typeof (cBombController2), "BombInner", typeof (cBombControllerInner2)));
		__Pooling.PooledRedBomb = Engine.Prefab (() => BuildBomb ("RedBomb", typeof (cRedBombController), "BombInner", typeof (cRedBombControllerInner)));
		__Pooling.PooledRedBomb2 = Engine.Prefab (() => BuildBomb ("RedBomb2", typeof (cRedBomb2Controller), "BombInner", typeof (cRedBomb2ControllerInner)));
		__Pooling.PooledGreenPlus = Engine.Prefab (() => BuildBomb ("GreenPlus", typeof (cGreenPlusController), "GreenPlusInner", typeof (cGreenPlusControllerInner)));
		__Pooling.PooledRedPlus = Engine.Prefab (() => BuildBomb ("RedPlus", typeof (cRedPlusController), "RedPlusInner", typeof (cRedPlusControllerInner)));
		__Pooling.PooledLaserStarter = Engine.Prefab (() => BuildTrigger ("LaserStarter", typeof (cLaserStarterController)));
		__Pooling.PooledBallAdder = Engine.Prefab (() => BuildTrigger ("BallAdder", typeof (cBallAdderController)));
		// The bang has the ParticleSystem that cBangEffectScript switches on and off.
		__Pooling.PooledBangEffect = Engine.Prefab (() => Make ("BangEffect", null, typeof (ParticleSystem), typeof (cBangEffectScript)));
	}

	// A numbered item: its body breaks, its explosion shows when it does
	static GameObject BuildItem (string _Name, Type _Script, Type _Collider) {
		GameObject __Item = Make (_Name, null, _Script);
		// The body holds the sprite, collider and breakable script, while the root keeps the
		// item's controller and the Explosion beside the body.
		GameObject __Body = Make ("ItemBody", __Item, typeof (SpriteRenderer), typeof (Rigidbody2D), _Collider, typeof (cDestroyableBodyController));
		// Without this tag the laser would pass through the item.
		__Body.tag = "Breakable";
		__Body.GetComponent<SpriteRenderer> ().sprite = Blank (_Name);
		// A kinematic body is not moved by gravity or hits, so the item stays in its cell.
		__Body.GetComponent<Rigidbody2D> ().isKinematic = true;
		Make ("ItemText", __Body, typeof (TextMesh));
		Make ("Explosion", __Item, typeof (ParticleSystem));
		return __Item;
	}

	// An action item whose inner part is the trigger
	static GameObject BuildBomb (string _Name, Type _Script, string _Inner, Type _InnerScript) {
		// The inner child is the trigger, and the root holds the controller and the Explosion.
		GameObject __Bomb = Make (_Name, null, _Script);
		GameObject __Inner = Make (_Inner, __Bomb, typeof (SpriteRenderer), typeof (CircleCollider2D), _InnerScript);
		// Four bomb kinds share the inner name BombInner, so the sprite named after the kind tells
		// them apart.
		__Inner.GetComponent<SpriteRenderer> ().sprite = Blank (_Name);
		__Inner.GetComponent<CircleCollider2D> ().isTrigger = true;
		Make ("Explosion", __Bomb, typeof (ParticleSystem));
		return __Bomb;
	}

	// An action item that is a trigger itself
	static GameObject BuildTrigger (string _Name, Type _Script) {
		GameObject __Item = Make (_Name, null, typeof (SpriteRenderer), typeof (CircleCollider2D), _Script);
		__Item.GetComponent<SpriteRenderer> ().sprite = Blank (_Name);
		__Item.GetComponent<CircleCollider2D> ().isTrigger = true;
		return __Item;
	}

	// The ball: its solid collider first, as cBallController sizes it, then a trigger one
	static GameObject BuildBall () {
		// Two CircleCollider2D components are added in order, so index 0 is the solid one and
		// index 1 the trigger.
		GameObject __Ball = Make ("Ball", null, typeof (SpriteRenderer), typeof (CircleCollider2D), typeof (CircleCollider2D), typeof (Rigidbody2D), typeof (cBallController));
		__Ball.tag = "Ball";
		__Ball.GetComponents<CircleCollider2D> ()[1].isTrigger = true;
		return __Ball;
	}

	/// <summary>
	/// Used for StartScreen's ExitPanel and for GameScene's EndPanel3.
	/// </summary>
	static void MakeExitPanel (string _Name, GameObject _Canvas) {
		cExitPanelScript __Panel = MakeUI (_Name, _Canvas, typeof (Image), typeof (cExitPanelScript)).GetComponent<cExitPanelScript> ();
		MakeButton ("Yes", __Panel.gameObject).onClick.AddListener (__Panel.OnClickYes);
		MakeButton ("No", __Panel.gameObject).onClick.AddListener (__Panel.OnClickNo);
	}

	static GameObject Make (string _Name, GameObject _Parent, params Type[] _Components) {
		// Components are added in the order given, and a null parent leaves the object at the
		// root, so its path is just its name.
		GameObject __Object = new GameObject (_Name, _Components);
		if (_Parent != null) {
			__Object.transform.parent = _Parent.transform;
		}
		return __Object;
	}

	static GameObject MakeUI (string _Name, GameObject _Parent, params Type[] _Components) {
		// The array grows by one to put RectTransform first, so (Image, Button) becomes
		// (RectTransform, Image, Button). Describe reads a width only where the transform is a
		// RectTransform.
		Type[] __Components = new Type[_Components.Length + 1];
		__Components[0] = typeof (RectTransform);
		_Components.CopyTo (__Components, 1);
		return Make (_Name, _Parent, __Components);
	}

	static Text MakeLabel (string _Name, GameObject _Parent) {
		return MakeUI (_Name, _Parent, typeof (Text)).GetComponent<Text> ();
	}

	static Button MakeButton (string _Name, GameObject _Parent) {
		return MakeUI (_Name, _Parent, typeof (Image), typeof (Button)).GetComponent<Button> ();
	}

	static Sprite Blank (string _Name) {
		Texture2D __Texture = new Texture2D (1, 1);
		__Texture.name = _Name;
		// The sprite covers the whole 1x1 texture, with its pivot at the lower-left corner.
		return Sprite.Create (__Texture, new Rect (0, 0, 1, 1), new Vector2 ());
	}
}

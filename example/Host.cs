/*
 * Drives the game from text commands. The constructor resets Engine, sets the save folder and a
 * 640x960 screen, registers the scenes built in Scenes and loads SplashScreen. Run splits a line
 * into words and chooses a case from the first word plus the count of the rest. It turns that case
 * into pointer, key, click or contact input, each followed by an Engine.Frame call. Find locates
 * active objects by instance id or by path, Touch sends the messages of a contact, and Describe
 * gives one line per object for the state command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Runs the game on the engine stand-in and carries out the commands.
public class Host
{
	public Host (string _DataPath) {
		Engine.Reset ();
		Application.persistentDataPath = _DataPath;
		Screen.SetResolution (640, 960, true);
		// Scenes must be registered before LoadNow asks for "SplashScreen" by name.
		Scenes.Register ();
		Engine.LoadNow ("SplashScreen");
	}

	public bool HasQuit {
		get { return Engine.HasQuit; }
	}

	public void Run (string _Line) {
		string[] __Words = _Line.Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (__Words.Length == 0) {
			return;
		}
		int __Number;
		// The key joins the command and its argument count, so "down 12.5 300" becomes "down 2". A
		// right word with the wrong count, such as "frames" alone, falls through to the
		// unknown-command message.
		switch (__Words[0] + " " + (__Words.Length - 1)) {
			case "frames 1":
				// A non-number breaks out of the switch to the unknown-command message below.
				if (!int.TryParse (__Words[1], out __Number)) {
					break;
				}
				// Stops early once the game quits; a zero or negative count runs no frame.
				for (int i = 0; i < __Number && !Engine.HasQuit; i++) {
					Engine.Frame ();
				}
				return;
			case "down 2":
			case "move 2":
			case "up 2":
				float __X, __Y;
				// Invariant culture makes "12.5" parse the same under every locale.
				if (!float.TryParse (__Words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out __X) ||
				    !float.TryParse (__Words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out __Y)) {
					break;
				}
				// The three flags for down, move and up are (true, true, false), (false, true,
				// false) and (false, false, true).
				Engine.Pointer (__Words[0] == "down", __Words[0] != "up", __Words[0] == "up", new Vector3 (__X, __Y, 0));
				Engine.Frame ();
				return;
			case "key 1":
				KeyCode __Key;
				// Enum.TryParse is case-sensitive here and also accepts a plain number, so "key
				// 9999" parses even with no key of that value.
				if (!Enum.TryParse (__Words[1], out __Key)) {
					Console.WriteLine ("no such key: " + __Words[1]);
					return;
				}
				Engine.Key (__Key);
				Engine.Frame ();
				return;
			case "click 1":
				// Find has already reported a missing object, so only a found non-button gets a
				// message here.
				GameObject __Button = Find (__Words[1]);
				if (__Button != null && __Button.GetComponent<Button> () != null) {
					__Button.GetComponent<Button> ().onClick.Invoke ();
					Engine.Frame ();
				} else if (__Button != null) {
					Console.WriteLine ("not a button: " + __Words[1]);
				}
				return;
			case "release 1":
				GameObject __Label = Find (__Words[1]);
				if (__Label != null && __Label.GetComponent<IPointerUpHandler> () != null) {
					__Label.GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
					Engine.Frame ();
				} else if (__Label != null) {
					Console.WriteLine ("nothing to release at " + __Words[1]);
				}
				return;
			case "touch 2":
				GameObject __A = Find (__Words[1]), __B = Find (__Words[2]);
				if (__A != null && __B != null) {
					// A ball is where it meets the other object
					if (__A.tag == "Ball") {
						// If both are balls, only the first one moves, onto the second.
						__A.transform.position = __B.transform.position;
					} else if (__B.tag == "Ball") {
						__B.transform.position = __A.transform.position;
					}
					Touch (__A, __B);
					Engine.Frame ();
				}
				return;
			case "land 1":
				GameObject __Ball = Find (__Words[1]);
				GameObject __Launcher = GameObject.FindGameObjectWithTag ("BallLauncher");
				// The word must name an object tagged Ball, and an object tagged BallLauncher must
				// be in the scene.
				if (__Ball != null && __Ball.tag == "Ball" && __Launcher != null) {
					Rigidbody2D __Body = __Ball.GetComponent<Rigidbody2D> ();
					// Only the vertical speed changes and it is made downward: (3, 4) and (3, -4)
					// both become (3, -4).
					__Body.velocity = new Vector2 (__Body.velocity.x, -Mathf.Abs (__Body.velocity.y));
					// The ball drops to the launcher's height, keeping its x, before the two
					// touch.
					__Ball.transform.position = new Vector3 (__Ball.transform.position.x, __Launcher.transform.position.y, 0);
					Touch (__Ball, __Launcher);
					Engine.Frame ();
				} else if (__Ball != null) {
					Console.WriteLine ("not a ball: " + __Words[1]);
				}
				return;
			case "seed 1":
				if (!int.TryParse (__Words[1], out __Number)) {
					break;
				}
				// Seeding makes later UnityEngine.Random draws repeat from run to run.
				UnityEngine.Random.InitState (__Number);
				return;
			case "state 0":
				foreach (GameObject __Object in Engine.SceneObjects ()) {
					if (__Object.activeInHierarchy) {
						Console.WriteLine (Describe (__Object));
					}
				}
				return;
		}
		Console.WriteLine ("unknown command: " + _Line.Trim ());
	}

	// An active object by its id, or by its path from a root object, e.g. Canvas/EndPanel/LastChance.
	public GameObject Find (string _Key) {
		// A number is taken as an instance id and anything else as a path, so a root object named
		// "7" can only be reached by its id. Inactive matches are skipped, and the first active
		// one in SceneObjects order wins.
		int __ID;
		foreach (GameObject __Object in Engine.SceneObjects ()) {
			if (int.TryParse (_Key, out __ID) ? __Object.GetInstanceID () == __ID : _Key == Path (__Object)) {
				if (__Object.activeInHierarchy) {
					return __Object;
				}
			}
		}
		Console.WriteLine ("no object shown at " + _Key);
		return null;
	}

	// What the physics engine reports when the two meet: triggers to each where either is a trigger,
	// collisions to each where both are solid.
	public static void Touch (GameObject _A, GameObject _B) {
		// Collider gives null where an object has no enabled collider of that kind.
		Collider2D __TriggerA = Collider (_A, true), __TriggerB = Collider (_B, true);
		Collider2D __SolidA = Collider (_A, false), __SolidB = Collider (_B, false);
		if (__TriggerA != null || __TriggerB != null) {
			// Each side gets the other's trigger, or else its solid collider. A ball (solid plus
			// trigger) touching the launcher (trigger only) gets the launcher's trigger, the
			// launcher gets the ball's trigger, and no collision follows because the launcher has
			// no solid collider.
			_A.SendMessage ("OnTriggerEnter2D", __TriggerB ?? __SolidB);
			_B.SendMessage ("OnTriggerEnter2D", __TriggerA ?? __SolidA);
		}
		if (__SolidA != null && __SolidB != null) {
			_A.SendMessage ("OnCollisionEnter2D", new Collision2D (__SolidB));
			_B.SendMessage ("OnCollisionEnter2D", new Collision2D (__SolidA));
		}
	}

	static Collider2D Collider (GameObject _Object, bool _Trigger) {
		foreach (Collider2D __Collider in _Object.GetComponents<Collider2D> ()) {
			// Disabled colliders are skipped, and the first match in component order wins.
			if (__Collider.enabled && __Collider.isTrigger == _Trigger) {
				return __Collider;
			}
		}
		return null;
	}

	public static string Path (GameObject _Object) {
		Transform __Parent = _Object.transform.parent;
		// Builds the path from the root down, so LastChance under EndPanel under Canvas gives
		// Canvas/EndPanel/LastChance.
		return __Parent == null ? _Object.name : Path (__Parent.gameObject) + "/" + _Object.name;
	}

	// A line for an object: its id, path, position and what it shows.
	static string Describe (GameObject _Object) {
		StringBuilder __Line = new StringBuilder ();
		__Line.Append (_Object.GetInstanceID ()).Append (' ').Append (Path (_Object)).Append (' ').Append (_Object.transform.position);
		Text __Text = _Object.GetComponent<Text> ();
		if (__Text != null) {
			// Newlines are escaped so that each object stays on one output line.
			__Line.Append (" text=\"").Append (__Text.text.Replace ("\n", "\\n")).Append ('"');
		}
		TextMesh __TextMesh = _Object.GetComponent<TextMesh> ();
		if (__TextMesh != null) {
			__Line.Append (" text=\"").Append (__TextMesh.text.Replace ("\n", "\\n")).Append ('"');
		}
		SpriteRenderer __Renderer = _Object.GetComponent<SpriteRenderer> ();
		if (__Renderer != null && __Renderer.sprite != null) {
			__Line.Append (" sprite=").Append (__Renderer.sprite.name);
		}
		Image __Image = _Object.GetComponent<Image> ();
		if (__Image != null && __Image.sprite != null) {
			__Line.Append (" sprite=").Append (__Image.sprite.name);
		}
		CanvasGroup __Group = _Object.GetComponent<CanvasGroup> ();
		if (__Group != null) {
			// "0.##" prints 0.5 as 0.5, 1 as 1 and 0.333 as 0.33.
			__Line.Append (" alpha=").Append (__Group.alpha.ToString ("0.##", CultureInfo.InvariantCulture));
		}
		RectTransform __Rect = _Object.transform as RectTransform;
		if (__Rect != null && __Rect.sizeDelta.x != 0) {
			__Line.Append (" width=").Append (__Rect.sizeDelta.x.ToString ("0.##", CultureInfo.InvariantCulture));
		}
		LineRenderer __LineRenderer = _Object.GetComponent<LineRenderer> ();
		// The line is shown only when one of its ends is away from the origin.
		if (__LineRenderer != null && (__LineRenderer.GetPosition (0).magnitude > 0 || __LineRenderer.GetPosition (1).magnitude > 0)) {
			__Line.Append (" line=").Append (__LineRenderer.GetPosition (0)).Append ("-").Append (__LineRenderer.GetPosition (1));
		}
		Rigidbody2D __Body = _Object.GetComponent<Rigidbody2D> ();
		if (__Body != null && __Body.velocity.magnitude > 0) {
			__Line.Append (" velocity=").Append (__Body.velocity);
		}
		AudioSource __Audio = _Object.GetComponent<AudioSource> ();
		if (__Audio != null && __Audio.isPlaying) {
			__Line.Append (" playing");
		}
		ParticleSystem __Particles = _Object.GetComponent<ParticleSystem> ();
		// cBangEffectScript turns emission on in Boom and off 1.5 seconds later, so a running bang
		// shows as "emitting".
		if (__Particles != null && __Particles.enableEmission) {
			__Line.Append (" emitting");
		}
		return __Line.ToString ();
	}
}

// Stand-in for the Unity engine (UnityEngine with UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events and UnityEngine.SceneManagement). It is not Unity: it holds only the members
// that the game's scripts and the example host call, and runs the scripts the way the engine does:
// Awake, OnEnable, OnDisable, Start, FixedUpdate and Update, scenes, prefabs, coroutines, simulated
// time and input. There is no physics and no renderer: contacts are reported by the host, and what
// the screen and speakers would show is kept as data that the host can print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	// The engine's part that the host drives: scenes, frames, input, time.
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object> ();
		public static readonly List<string> Errors = new List<string> ();
		public static bool HasQuit;

		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static bool Loading;
		internal static int NextID;
		internal static string PendingLevel;
		internal static int FrameCount;
		internal static readonly List<AsyncOperation> Operations = new List<AsyncOperation> ();
		internal static bool MouseDown, MouseHeld, MouseUp;
		internal static Vector3 MousePosition;
		internal static KeyCode KeyDown;

		static readonly List<Coroutine> Coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo> ();

		public static void Reset () {
			Objects.Clear ();
			Coroutines.Clear ();
			Operations.Clear ();
			Scenes.Clear ();
			Resources.Clear ();
			Errors.Clear ();
			HasQuit = false;
			PendingLevel = null;
			FrameCount = 0;
			MouseDown = MouseHeld = MouseUp = false;
			KeyDown = KeyCode.None;
			Time.Reset ();
			Application.loadedLevelName = null;
		}

		// Builds a template object that belongs to no scene: it is never found and never runs.
		public static GameObject Prefab (Func<GameObject> _Build) {
			bool __Loading = Loading;
			Loading = true;
			GameObject __Prefab = _Build ();
			Loading = __Loading;
			MarkTemplate (__Prefab);
			return __Prefab;
		}

		static void MarkTemplate (GameObject _Object) {
			_Object.Template = true;
			Objects.Remove (_Object);
			foreach (Transform __Child in _Object.transform.Children) {
				MarkTemplate (__Child.gameObject);
			}
		}

		// The objects of the scene as they stand, in creation order.
		public static GameObject[] SceneObjects () {
			return Objects.ToArray ();
		}

		public static void LoadNow (string _Name) {
			PendingLevel = null;
			foreach (GameObject __Object in Objects.ToArray ()) {
				if (__Object.transform.parent == null && !__Object.Kept) {
					Destroy (__Object);
				}
			}
			Objects.RemoveAll (o => o.Destroyed);
			Application.loadedLevelName = _Name;

			int __First = Objects.Count;
			Loading = true;
			Scenes[_Name] ();
			Loading = false;
			foreach (GameObject __Object in Objects.GetRange (__First, Objects.Count - __First)) {
				Notify (__Object, true, false);
			}
		}

		static void Destroy (GameObject _Object) {
			_Object.Destroyed = true;
			StopCoroutines (c => c.Owner.gameObject == _Object);
			foreach (Transform __Child in _Object.transform.Children) {
				Destroy (__Child.gameObject);
			}
		}

		public static void Pointer (bool _Down, bool _Held, bool _Up, Vector3 _Position) {
			MouseDown = _Down;
			MouseHeld = _Held;
			MouseUp = _Up;
			MousePosition = _Position;
		}

		public static void Key (KeyCode _Key) {
			KeyDown = _Key;
		}

		public static void Frame () {
			FrameCount++;
			Time.Advance ();

			List<MonoBehaviour> __Behaviours = Behaviours ();
			foreach (MonoBehaviour __Behaviour in __Behaviours) {
				if (!__Behaviour.Started && Runs (__Behaviour)) {
					__Behaviour.Started = true;
					Call (__Behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour __Behaviour in __Behaviours) {
				if (__Behaviour.Started && Runs (__Behaviour)) {
					Call (__Behaviour, "FixedUpdate", null);
				}
			}
			Resume (true);
			foreach (MonoBehaviour __Behaviour in __Behaviours) {
				if (__Behaviour.Started && Runs (__Behaviour)) {
					Call (__Behaviour, "Update", null);
				}
			}
			Resume (false);

			foreach (AsyncOperation __Operation in Operations.ToArray ()) {
				// Progress grows by 0.25 a frame whatever allowSceneActivation says, so the scene
				// loads at the end of the fourth frame after the call; in Unity progress follows
				// the real load and stops at 0.9 while allowSceneActivation is false.
				__Operation.progress = Math.Min (__Operation.progress + 0.25f, 1f);
				if (__Operation.progress >= 1f) {
					__Operation.isDone = true;
					Operations.Remove (__Operation);
					PendingLevel = __Operation.Level;
				}
			}
			if (PendingLevel != null) {
				LoadNow (PendingLevel);
			}

			MouseDown = MouseUp = false;
			KeyDown = KeyCode.None;
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> __List = new List<MonoBehaviour> ();
			foreach (GameObject __Object in Objects.ToArray ()) {
				if (__Object.activeInHierarchy) {
					foreach (Component __Component in __Object.Components) {
						if (__Component is MonoBehaviour __Behaviour) {
							__List.Add (__Behaviour);
						}
					}
				}
			}
			return __List;
		}

		static bool Runs (MonoBehaviour _Behaviour) {
			return _Behaviour.enabled && !_Behaviour.gameObject.Destroyed && _Behaviour.gameObject.activeInHierarchy;
		}

		// Awake and OnEnable when an object turns active, OnDisable when it turns inactive.
		internal static void Notify (GameObject _Object, bool _Active, bool _Children) {
			if (Loading || _Object.Template || _Object.Destroyed || _Object.activeInHierarchy != _Active) {
				return;
			}
			foreach (Component __Component in _Object.Components.ToArray ()) {
				MonoBehaviour __Behaviour = __Component as MonoBehaviour;
				if (__Behaviour == null) {
					continue;
				}
				if (_Active) {
					if (!__Behaviour.Awoken) {
						__Behaviour.Awoken = true;
						Call (__Behaviour, "Awake", null);
					}
					if (__Behaviour.enabled && _Object.activeInHierarchy) {
						Call (__Behaviour, "OnEnable", null);
					}
				} else if (__Behaviour.Awoken) {
					if (__Behaviour.enabled) {
						Call (__Behaviour, "OnDisable", null);
					}
					StopCoroutines (c => c.Owner == __Behaviour);
				}
			}
			if (_Children) {
				foreach (Transform __Child in _Object.transform.Children.ToArray ()) {
					if (__Child.gameObject.activeSelf) {
						Notify (__Child.gameObject, _Active, true);
					}
				}
			}
		}

		// A message goes to the most derived method of that name, public or private.
		internal static void Call (MonoBehaviour _Behaviour, string _Name, object _Value) {
			Type __Type = _Behaviour.GetType ();
			string __Key = __Type.FullName + "." + _Name;
			MethodInfo __Method;
			if (!Methods.TryGetValue (__Key, out __Method)) {
				for (Type __Each = __Type; __Method == null && __Each != typeof (MonoBehaviour); __Each = __Each.BaseType) {
					foreach (MethodInfo __Candidate in __Each.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (__Candidate.Name == _Name && __Candidate.GetParameters ().Length < 2) {
							__Method = __Candidate;
						}
					}
				}
				Methods[__Key] = __Method;
			}
			if (__Method == null) {
				return;
			}
			try {
				__Method.Invoke (_Behaviour, __Method.GetParameters ().Length == 0 ? null : new object[] { _Value });
			} catch (TargetInvocationException __Exception) {
				Errors.Add (__Exception.InnerException.ToString ());
				Console.Error.WriteLine (__Exception.InnerException);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour _Owner, IEnumerator _Routine) {
			Coroutine __Coroutine = new Coroutine ();
			__Coroutine.Owner = _Owner;
			__Coroutine.Routine = _Routine;
			Coroutines.Add (__Coroutine);
			Step (__Coroutine);
			return __Coroutine;
		}

		static void StopCoroutines (Predicate<Coroutine> _Which) {
			Coroutines.RemoveAll (c => c.Done = c.Done || _Which (c));
		}

		static void Step (Coroutine _Coroutine) {
			bool __Next;
			try {
				__Next = _Coroutine.Routine.MoveNext ();
			} catch (Exception __Exception) {
				Errors.Add (__Exception.ToString ());
				Console.Error.WriteLine (__Exception);
				__Next = false;
			}
			if (!__Next) {
				_Coroutine.Done = true;
				Coroutines.Remove (_Coroutine);
				return;
			}
			_Coroutine.Frame = FrameCount;
			_Coroutine.Wait = _Coroutine.Routine.Current;
			if (_Coroutine.Wait is WaitForSeconds __Seconds) {
				_Coroutine.Until = Time.time + __Seconds.Seconds;
			}
		}

		static void Resume (bool _Fixed) {
			foreach (Coroutine __Coroutine in Coroutines.ToArray ()) {
				if (__Coroutine.Done) {
					continue;
				}
				bool __Ready;
				if (__Coroutine.Wait is WaitForFixedUpdate) {
					__Ready = _Fixed && __Coroutine.Frame < FrameCount;
				} else if (__Coroutine.Wait is WaitForSeconds) {
					__Ready = !_Fixed && Time.time >= __Coroutine.Until;
				} else {
					__Ready = !_Fixed && __Coroutine.Frame < FrameCount;
				}
				if (__Ready) {
					Step (__Coroutine);
				}
			}
		}

		// A copy of an object with its children and components; references inside it point to the copy.
		internal static GameObject Clone (GameObject _Original) {
			Dictionary<Object, Object> __Map = new Dictionary<Object, Object> ();
			GameObject __Copy = CopyTree (_Original, null, __Map);
			__Copy.name = _Original.name + "(Clone)";
			foreach (Object __Object in __Map.Values) {
				for (Type __Type = __Object.GetType (); __Object is Component && __Type != typeof (Component); __Type = __Type.BaseType) {
					foreach (FieldInfo __Field in __Type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object __Value = __Field.GetValue (__Object) as Object;
						if (__Value != null && __Map.ContainsKey (__Value)) {
							__Field.SetValue (__Object, __Map[__Value]);
						}
					}
				}
			}
			return __Copy;
		}

		static GameObject CopyTree (GameObject _Original, Transform _Parent, Dictionary<Object, Object> _Map) {
			GameObject __Copy = new GameObject (_Original.name, _Original.transform.GetType ());
			__Copy.tag = _Original.tag;
			__Copy.SetActive (_Original.activeSelf);
			__Copy.transform.parent = _Parent;
			__Copy.transform.CopyFrom (_Original.transform);
			_Map[_Original] = __Copy;
			_Map[_Original.transform] = __Copy.transform;
			foreach (Component __Component in _Original.Components) {
				if (__Component is Transform) {
					continue;
				}
				Component __Clone = __Component.Copy ();
				__Clone.m_GameObject = __Copy;
				if (__Clone is MonoBehaviour __Behaviour) {
					__Behaviour.Awoken = __Behaviour.Started = false;
				}
				__Copy.Components.Add (__Clone);
				_Map[__Component] = __Clone;
			}
			foreach (Transform __Child in _Original.transform.Children) {
				CopyTree (__Child.gameObject, __Copy.transform, _Map);
			}
			return __Copy;
		}
	}

	public class Object
	{
		public string name;

		private int m_InstanceID = ++Engine.NextID;

		public int GetInstanceID () {
			return m_InstanceID;
		}

		public static Object Instantiate (Object _Original) {
			// Only a GameObject can be copied here: passing a component throws
			// InvalidCastException, where Unity copies the component's whole object and returns
			// the copied component.
			GameObject __Copy = Engine.Clone ((GameObject)_Original);
			Engine.Notify (__Copy, true, true);
			return __Copy;
		}

		public static Object Instantiate (Object _Original, Vector3 _Position, Quaternion _Rotation) {
			GameObject __Copy = Engine.Clone ((GameObject)_Original);
			__Copy.transform.localPosition = _Position;
			__Copy.transform.localRotation = _Rotation;
			Engine.Notify (__Copy, true, true);
			return __Copy;
		}

		public static T FindObjectOfType<T> () where T : Object {
			T[] __Found = FindObjectsOfType<T> ();
			return __Found.Length > 0 ? __Found[0] : null;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> __List = new List<T> ();
			foreach (GameObject __Object in Engine.Objects) {
				if (!__Object.Destroyed && __Object.activeInHierarchy) {
					foreach (Component __Component in __Object.Components) {
						if (__Component is T __Found) {
							__List.Add (__Found);
						}
					}
				}
			}
			return __List.ToArray ();
		}

		public static void DontDestroyOnLoad (Object _Target) {
			((GameObject)_Target).Kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> Components = new List<Component> ();
		internal bool Template, Kept, Destroyed;
		private bool m_Active = true;

		public GameObject (string _Name, params Type[] _Components) {
			name = _Name;
			Transform __Transform = Array.IndexOf (_Components, typeof (RectTransform)) < 0 ? new Transform () : new RectTransform ();
			__Transform.m_GameObject = this;
			Components.Add (__Transform);
			Engine.Objects.Add (this);
			foreach (Type __Type in _Components) {
				if (!typeof (Transform).IsAssignableFrom (__Type)) {
					AddComponent (__Type);
				}
			}
		}

		public Transform transform {
			get { return (Transform)Components[0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return m_Active; }
		}

		public bool activeInHierarchy {
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		[Obsolete ("use activeSelf, activeInHierarchy or SetActive")]
		public bool active {
			get { return activeInHierarchy; }
			set { SetActive (value); }
		}

		public void SetActive (bool _Value) {
			if (m_Active == _Value) {
				return;
			}
			bool __Before = activeInHierarchy;
			m_Active = _Value;
			if (__Before != activeInHierarchy) {
				Engine.Notify (this, activeInHierarchy, true);
			}
		}

		public T GetComponent<T> () {
			foreach (Component __Component in Components) {
				if (__Component is T __Found) {
					return __Found;
				}
			}
			return default (T);
		}

		public T[] GetComponents<T> () {
			List<T> __List = new List<T> ();
			foreach (Component __Component in Components) {
				if (__Component is T __Found) {
					__List.Add (__Found);
				}
			}
			return __List.ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type _Type) {
			Component __Component = (Component)Activator.CreateInstance (_Type);
			__Component.m_GameObject = this;
			Components.Add (__Component);
			if (__Component is MonoBehaviour && activeInHierarchy && !Template && !Engine.Loading) {
				((MonoBehaviour)__Component).Awoken = true;
				Engine.Call ((MonoBehaviour)__Component, "Awake", null);
				Engine.Call ((MonoBehaviour)__Component, "OnEnable", null);
			}
			return __Component;
		}

		/// <summary>
		/// A tag that matches no object gives null, and so does a tag that is not defined, where
		/// Unity throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string _Tag) {
			foreach (GameObject __Object in Engine.Objects) {
				if (__Object.tag == _Tag && !__Object.Destroyed && __Object.activeInHierarchy) {
					return __Object;
				}
			}
			return null;
		}

		/// <summary>
		/// A message that no behaviour takes is dropped silently, where Unity's SendMessage
		/// requires a receiver by default and logs an error.
		/// </summary>
		public void SendMessage (string _MethodName, object _Value) {
			foreach (Component __Component in Components.ToArray ()) {
				if (__Component is MonoBehaviour __Behaviour) {
					Engine.Call (__Behaviour, _MethodName, _Value);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject {
			get { return m_GameObject; }
		}

		public Transform transform {
			get { return m_GameObject.transform; }
		}

		public string tag {
			get { return m_GameObject.tag; }
		}

		public T GetComponent<T> () {
			return m_GameObject.GetComponent<T> ();
		}

		/// <summary>
		/// MemberwiseClone copies every field and leaves lists and arrays shared between copy and
		/// original, where Unity's Instantiate copies serialized fields and gives the copy its own
		/// lists and arrays.
		/// </summary>
		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken, Started;

		public Coroutine StartCoroutine (IEnumerator _Routine) {
			return Engine.StartCoroutine (this, _Routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		/// <summary>
		/// eulerAngles is a plain field that rotation never reads or writes, where in Unity both
		/// describe the same rotation.
		/// </summary>
		public Vector3 eulerAngles;
		public Quaternion localRotation = Quaternion.identity;

		internal readonly List<Transform> Children = new List<Transform> ();
		private Transform m_Parent;

		// The host builds with local values: setting the parent keeps them.
		public Transform parent {
			get { return m_Parent; }
			set {
				if (m_Parent != null) {
					m_Parent.Children.Remove (this);
				}
				// Unlike Unity, which keeps the world position when the parent changes,
				// localPosition stays, so position moves by the difference between the old and new
				// parents' positions.
				m_Parent = value;
				if (value != null) {
					value.Children.Add (this);
				}
			}
		}

		public Vector3 position {
			// Only the parents' positions add up: their rotation and scale are ignored, where
			// Unity applies the whole parent transform.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Quaternion rotation {
			// The local rotation is returned as it stands; Unity combines it with every parent's
			// rotation.
			get { return localRotation; }
		}

		// A child by name or "a/b" path, inactive ones too.
		public Transform Find (string _Path) {
			Transform __Transform = this;
			foreach (string __Name in _Path.Split ('/')) {
				__Transform = __Transform.Children.Find (c => c.gameObject.name == __Name);
				if (__Transform == null) {
					return null;
				}
			}
			return __Transform;
		}

		[Obsolete ("use Find")]
		public Transform FindChild (string _Path) {
			return Find (_Path);
		}

		internal virtual void CopyFrom (Transform _Original) {
			localPosition = _Original.localPosition;
			localScale = _Original.localScale;
			eulerAngles = _Original.eulerAngles;
			localRotation = _Original.localRotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		internal override void CopyFrom (Transform _Original) {
			base.CopyFrom (_Original);
			sizeDelta = ((RectTransform)_Original).sizeDelta;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal object Wait;
		internal bool Done;
		internal int Frame;
		internal float Until;
	}

	public class WaitForSeconds
	{
		internal float Seconds;

		public WaitForSeconds (float _Seconds) {
			Seconds = _Seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation;
		public float progress;
		public bool isDone;
		internal string Level;
	}

	public static class Application
	{
		private static string m_PersistentDataPath = "";

		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (m_PersistentDataPath);
				return m_PersistentDataPath;
			}
			// Unity's persistentDataPath is read-only and its getter creates nothing; here the
			// host sets it, and each read creates the folder.
			set { m_PersistentDataPath = value; }
		}

		[Obsolete ("use SceneManager.LoadScene")]
		public static void LoadLevel (string _Name) {
			Engine.PendingLevel = _Name;
		}

		[Obsolete ("use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync (string _Name) {
			AsyncOperation __Operation = new AsyncOperation ();
			__Operation.Level = _Name;
			Engine.Operations.Add (__Operation);
			return __Operation;
		}

		// No browser here: the address is written out.
		public static void OpenURL (string _Url) {
			Console.WriteLine ("OpenURL " + _Url);
		}

		public static void Quit () {
			Engine.HasQuit = true;
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float fixedTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeScale = 1;

		internal static void Reset () {
			time = deltaTime = fixedTime = unscaledTime = 0;
			timeScale = 1;
		}

		// One frame is 1/60 s with one fixed step.
		internal static void Advance () {
			unscaledTime += 1f / 60f;
			// Unity takes deltaTime from the clock and runs FixedUpdate on a separate 0.02 s step,
			// zero or more times a frame; here each frame lasts timeScale / 60.
			deltaTime = timeScale / 60f;
			time += deltaTime;
			fixedTime = time;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		public static Vector3 mousePosition {
			get { return Engine.MousePosition; }
		}

		public static bool GetMouseButtonDown (int _Button) {
			// Only button 0 is simulated, so the right and middle buttons always read false,
			// unlike Unity.
			return _Button == 0 && Engine.MouseDown;
		}

		public static bool GetMouseButtonUp (int _Button) {
			return _Button == 0 && Engine.MouseUp;
		}

		public static bool GetMouseButton (int _Button) {
			return _Button == 0 && Engine.MouseHeld;
		}

		public static bool GetKeyDown (KeyCode _Key) {
			// Only one key per frame: a later Key call replaces the earlier one, where Unity
			// reports every key pressed.
			return _Key == Engine.KeyDown;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution (int _Width, int _Height, bool _FullScreen) {
			// The fullScreen argument is ignored and width and height change at once, where Unity
			// applies the new resolution when the current frame ends.
			width = _Width;
			height = _Height;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject __Object = GameObject.FindGameObjectWithTag ("MainCamera");
				return __Object == null ? null : __Object.GetComponent<Camera> ();
			}
		}

		// The screen's centre is the camera's position; its height is twice orthographicSize.
		public Vector3 ScreenToWorldPoint (Vector3 _Position) {
			// Camera rotation and perspective are ignored. Example: on 1080 x 1920 with size 5, a
			// pixel is 10 / 1920 units and pixel (540, 960) gives the camera's own x and y.
			float __Unit = 2f * orthographicSize / Screen.height;
			return new Vector3 (transform.position.x + (_Position.x - Screen.width / 2f) * __Unit,
			                    transform.position.y + (_Position.y - Screen.height / 2f) * __Unit,
			                    transform.position.z + _Position.z);
		}
	}

	public static class Resources
	{
		public static Object Load (string _Path, Type _Type) {
			Object __Object;
			return Engine.Resources.TryGetValue (_Path, out __Object) && _Type.IsInstanceOfType (__Object) ? __Object : null;
		}
	}

	public static class Random
	{
		private static System.Random m_Random = new System.Random ();

		public static void InitState (int _Seed) {
			m_Random = new System.Random (_Seed);
		}

		// The top is left out.
		public static int Range (int _Min, int _Max) {
			return _Max <= _Min ? _Min : m_Random.Next (_Min, _Max);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Abs (float _Value) {
			return Math.Abs (_Value);
		}

		public static float Sin (float _Value) {
			return (float)Math.Sin (_Value);
		}

		public static float Cos (float _Value) {
			return (float)Math.Cos (_Value);
		}

		public static float Clamp01 (float _Value) {
			return _Value < 0 ? 0 : (_Value > 1 ? 1 : _Value);
		}

		public static float Lerp (float _A, float _B, float _T) {
			return _A + (_B - _A) * Clamp01 (_T);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float _X, float _Y) {
			x = _X;
			y = _Y;
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y); }
		}

		public Vector2 normalized {
			get { float __Length = magnitude; return __Length > 1E-05f ? this / __Length : new Vector2 (); }
		}

		public static float Distance (Vector2 _A, Vector2 _B) {
			return (_A - _B).magnitude;
		}

		public static Vector2 operator + (Vector2 _A, Vector2 _B) { return new Vector2 (_A.x + _B.x, _A.y + _B.y); }
		public static Vector2 operator - (Vector2 _A, Vector2 _B) { return new Vector2 (_A.x - _B.x, _A.y - _B.y); }
		public static Vector2 operator * (Vector2 _A, float _D) { return new Vector2 (_A.x * _D, _A.y * _D); }
		public static Vector2 operator / (Vector2 _A, float _D) { return new Vector2 (_A.x / _D, _A.y / _D); }
		public static implicit operator Vector3 (Vector2 _V) { return new Vector3 (_V.x, _V.y, 0); }
		public static implicit operator Vector2 (Vector3 _V) { return new Vector2 (_V.x, _V.y); }

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float _X, float _Y, float _Z) {
			x = _X;
			y = _Y;
			z = _Z;
		}

		public Vector3 (float _X, float _Y) : this (_X, _Y, 0) {
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			get { float __Length = magnitude; return __Length > 1E-05f ? this / __Length : zero; }
		}

		public static float Distance (Vector3 _A, Vector3 _B) {
			return (_A - _B).magnitude;
		}

		public static Vector3 Lerp (Vector3 _A, Vector3 _B, float _T) {
			return _A + (_B - _A) * Mathf.Clamp01 (_T);
		}

		public static float Angle (Vector3 _From, Vector3 _To) {
			float __Lengths = _From.magnitude * _To.magnitude;
			if (__Lengths < 1E-15f) {
				return 0;
			}
			double __Cos = (_From.x * _To.x + _From.y * _To.y + _From.z * _To.z) / __Lengths;
			return (float)(Math.Acos (Math.Max (-1, Math.Min (1, __Cos))) * 180.0 / Math.PI);
		}

		public static Vector3 operator + (Vector3 _A, Vector3 _B) { return new Vector3 (_A.x + _B.x, _A.y + _B.y, _A.z + _B.z); }
		public static Vector3 operator - (Vector3 _A, Vector3 _B) { return new Vector3 (_A.x - _B.x, _A.y - _B.y, _A.z - _B.z); }
		public static Vector3 operator * (Vector3 _A, float _D) { return new Vector3 (_A.x * _D, _A.y * _D, _A.z * _D); }
		public static Vector3 operator / (Vector3 _A, float _D) { return new Vector3 (_A.x / _D, _A.y / _D, _A.z / _D); }

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float _X, float _Y, float _Z, float _W) {
			x = _X;
			y = _Y;
			z = _Z;
			w = _W;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float _R, float _G, float _B, float _A) {
			r = _R;
			g = _G;
			b = _B;
			a = _A;
		}

		public Color (float _R, float _G, float _B) : this (_R, _G, _B, 1) {
		}

		public static Color black {
			get { return new Color (0, 0, 0, 1); }
		}

		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}

		public static Color Lerp (Color _A, Color _B, float _T) {
			_T = Mathf.Clamp01 (_T);
			return new Color (_A.r + (_B.r - _A.r) * _T, _A.g + (_B.g - _A.g) * _T, _A.b + (_B.b - _A.b) * _T, _A.a + (_B.a - _A.a) * _T);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float _X, float _Y, float _Width, float _Height) {
			x = _X;
			y = _Y;
			width = _Width;
			height = _Height;
		}
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D (int _Width, int _Height) {
			width = _Width;
			height = _Height;
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create (Texture2D _Texture, Rect _Rect, Vector2 _Pivot) {
			Sprite __Sprite = new Sprite ();
			// The rect and pivot are ignored and no texture is kept: only the texture's name is
			// copied.
			__Sprite.name = _Texture.name;
			return __Sprite;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale;

		public void SetTextureScale (string _Name, Vector2 _Scale) {
			// The property name is ignored: every call writes mainTextureScale, where Unity sets
			// the named texture.
			mainTextureScale = _Scale;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class LineRenderer : Component
	{
		private Vector3 m_Start, m_End;

		public void SetPosition (int _Index, Vector3 _Position) {
			// Only two points are kept: any index other than 0 is the end point, where Unity keeps
			// one per index up to positionCount.
			if (_Index == 0) {
				m_Start = _Position;
			} else {
				m_End = _Position;
			}
		}

		public Vector3 GetPosition (int _Index) {
			return _Index == 0 ? m_Start : m_End;
		}
	}

	public class ParticleSystem : Component
	{
		[Obsolete ("use emission.enabled")]
		public bool enableEmission;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void Pause () {
			// Pause is the same as Stop here, and no sound plays; Unity's Pause keeps the position
			// for UnPause.
			isPlaying = false;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class EdgeCollider2D : Collider2D
	{
	}

	// What the physics engine hands to OnCollisionEnter2D: here the host makes it.
	public class Collision2D
	{
		private Collider2D m_Collider;

		public Collision2D (Collider2D _Collider) {
			m_Collider = _Collider;
		}

		public GameObject gameObject {
			get { return m_Collider.gameObject; }
		}
	}

	public class Canvas : Behaviour
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		// As in the engine, only the left button clicks
		public void OnPointerClick (PointerEventData _EventData) {
			// Unity also ignores the click when the button is inactive or not interactable; only
			// the mouse button is checked here.
			if (_EventData.button == PointerEventData.InputButton.Left) {
				onClick.Invoke ();
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		private readonly List<UnityAction> m_Listeners = new List<UnityAction> ();

		public void AddListener (UnityAction _Call) {
			m_Listeners.Add (_Call);
		}

		public void Invoke () {
			foreach (UnityAction __Call in m_Listeners.ToArray ()) {
				__Call ();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public enum InputButton { Left }

		public InputButton button;
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	// GameGraph imports the namespace and calls nothing in it.
	public static class SceneManager
	{
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The example host on a data folder of the test's own, driven by the host's commands.
public sealed class Game : IDisposable
{
	public readonly string DataPath;
	public Host Host;
	readonly StringWriter m_Output = new StringWriter ();
	readonly TextWriter m_Console = Console.Out;

	public Game (string _DataPath = null) {
		// A new folder for each test, unless a path is given. Passing an earlier Game's DataPath
		// reopens its saved data, as in a restart.
		DataPath = _DataPath ?? Path.Combine (Path.GetTempPath (), "telmevia-tests", Guid.NewGuid ().ToString ("N"));
		// Output is captured so Run can return what the commands printed. Dispose puts the console
		// back.
		Console.SetOut (m_Output);
		Application.persistentDataPath = DataPath;
		// Database reads the folder once a process: each test points it at its own
		Database.Root = Application.persistentDataPath + "/";
	}

	/// <summary>
	/// The best is written before any Host exists, so start-up reads it.
	/// </summary>
	public static Game Saved (int _MaxScore, int _MaxLevel) {
		Game __Game = new Game ();
		cSettingEntity __Setting = cSettingEntity.GetSettingEntity ();
		__Setting.MaxScore = _MaxScore;
		__Setting.MaxLevel = _MaxLevel;
		__Setting.Save ();
		return __Game;
	}

	// Starts the game: the splash screen, then the start screen.
	public Game Start () {
		Host = new Host (DataPath);
		// 70 frames cover the splash and the start screen's load.
		Run ("frames 70");
		Assert.Equal ("StartScreen", Application.loadedLevelName);
		return this;
	}

	// From the start screen into the game scene, the first wave settled.
	public Game Play (string _Button = "Rigid", int _Seed = 1) {
		Run ("seed " + _Seed, "click Canvas/" + _Button, "frames 150");
		Assert.Equal ("GameScene", Application.loadedLevelName);
		return this;
	}

	// Runs the commands and returns what they printed.
	public string Run (params string[] _Lines) {
		// Only the text printed since this call is returned.
		int __Start = m_Output.GetStringBuilder ().Length;
		foreach (string __Line in _Lines) {
			Host.Run (__Line);
		}
		return m_Output.ToString ().Substring (__Start);
	}

	// A drag up from the bottom and its release: the balls launch.
	public void Launch () {
		Run ("down 320 300", "move 320 420", "up 320 420", "frames 40");
	}

	public void Touch (GameObject _A, GameObject _B) {
		Run ("touch " + _A.GetInstanceID () + " " + _B.GetInstanceID ());
	}

	public void LandAll () {
		foreach (GameObject __Ball in Named ("Ball(Clone)")) {
			Run ("land " + __Ball.GetInstanceID ());
		}
		Run ("frames 60");
	}

	public GameObject Find (string _Path) {
		// Null when no object has that path; Text then throws.
		return Engine.SceneObjects ().FirstOrDefault (o => Host.Path (o) == _Path);
	}

	public bool Shown (string _Path) {
		GameObject __Object = Find (_Path);
		return __Object != null && __Object.activeInHierarchy;
	}

	public string Text (string _Path) {
		GameObject __Object = Find (_Path);
		// A UI Text is used first, otherwise the TextMesh.
		return __Object.GetComponent<Text> () != null ? __Object.GetComponent<Text> ().text : __Object.GetComponent<TextMesh> ().text;
	}

	public static List<GameObject> Named (string _Name) {
		return Engine.SceneObjects ().Where (o => o.name == _Name && o.activeInHierarchy).ToList ();
	}

	// The breakable bodies shown, with their numbers.
	public static List<GameObject> Bodies () {
		return Named ("ItemBody");
	}

	public static string Number (GameObject _Body) {
		return _Body.transform.Find ("ItemText").GetComponent<TextMesh> ().text;
	}

	// The setting as saved in the file, not as kept in memory.
	public static cSettingEntity SavedSetting () {
		return new cSettingEntity (1);
	}

	public void Dispose () {
		Console.SetOut (m_Console);
		FB.LogOut ();
		// Any engine error logged during the test fails it here, at dispose.
		Assert.Empty (Engine.Errors);
	}
}

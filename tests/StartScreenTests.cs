/*
 * Drives the start screen and game scene through scripted commands given to Game.Run (clicks,
 * releases, keys, pointer moves and frame counts). Each test then checks the saved setting, shown
 * panels, texts, sprites, music and physics bodies. Game instances are disposed by using blocks. A
 * second Game on the same DataPath reads what the first one saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests
{
	static Rigidbody2D Body (GameObject _Body) {
		return _Body.GetComponent<Rigidbody2D> ();
	}

	// A body pushed sideways, then one frame: its speed after it
	static float PushedSpeed (Game _Game, GameObject _Body) {
		// A kinematic body's velocity is not changed by physics, so it keeps 100; a dynamic one is
		// slowed during the frame.
		Body (_Body).velocity = new Vector2 (100, 0);
		_Game.Run ("frames 1");
		return Body (_Body).velocity.magnitude;
	}

	[Fact]
	public void DynamicButtonOpensTheSavedLevelWithBodiesFreedWhenSettledAndSlowed () {
		using (Game __Game = Game.Saved (35, 4).Start ()) {
			// Seed 1 keeps the random parts of the level the same on each run.
			__Game.Run ("seed 1", "click Canvas/Dynamic", "frames 20");
			Assert.Equal (2, GameGraph.Setting.GameType);
			// The first wave's items are coming down: still kinematic
			Assert.NotEmpty (Game.Bodies ());
			Assert.All (Game.Bodies (), b => Assert.True (Body (b).isKinematic));
			// Brings the run to 150 frames in all, which the test expects is long enough for every
			// body to be freed.
			__Game.Run ("frames 130");

			Assert.Equal ("B.Mass : 0.001", __Game.Text ("Canvas/BallMassText"));
			Assert.Equal ("B.Radius : 1.3", __Game.Text ("Canvas/BallRadiusText"));
			Assert.Equal ("B.Speed : 600", __Game.Text ("Canvas/BallSpeedText"));
			Assert.Equal ("Level\n   4", __Game.Text ("LevelText"));
			Assert.All (Game.Bodies (), b => Assert.False (Body (b).isKinematic));
			// After the push of 100, a freed body must slow but not stop within one frame, so its
			// speed lies between 1 and 99.
			Assert.InRange (PushedSpeed (__Game, Game.Bodies ()[0]), 1, 99);
		}
	}

	[Fact]
	public void ReleasingOverTheRigidLabelStartsARigidGameWithKinematicBodies () {
		using (Game __Game = new Game ()) {
			// GameType 2 is saved first, so the later check for 1 shows that the Rigid label
			// overrides the saved choice.
			cSettingEntity __Setting = cSettingEntity.GetSettingEntity ();
			__Setting.GameType = 2;
			__Setting.Save ();
			__Game.Start ().Run ("seed 1", "release Canvas/Rigid/Text", "frames 150");

			Assert.Equal ("GameScene", Application.loadedLevelName);
			Assert.Equal (1, GameGraph.Setting.GameType);
			Assert.All (Game.Bodies (), b => Assert.True (Body (b).isKinematic));
			// Exactly 100 means one frame of physics left the kinematic body's velocity unchanged.
			Assert.Equal (100, PushedSpeed (__Game, Game.Bodies ()[0]));
		}
	}

	[Fact]
	public void SoundButtonTogglesTheSavedSettingSpriteAndMusicAcrossARestart () {
		using (Game __Game = new Game ().Start ()) {
			__Game.Run ("click Canvas/SoundButton");
			Assert.False (Game.SavedSetting ().SoundEnabled);
			Assert.Equal ("SoundOff", __Game.Find ("Canvas/SoundButton").GetComponent<Image> ().sprite.name);
			Assert.False (GameMusicController.Instance.mAudioSource.isPlaying);

			// Opening a new Game on the first one's DataPath acts as a restart, so the sound
			// setting must come back from the save.
			using (Game __Again = new Game (__Game.DataPath).Start ()) {
				Assert.Equal ("SoundOff", __Again.Find ("Canvas/SoundButton").GetComponent<Image> ().sprite.name);
				Assert.False (GameMusicController.Instance.mAudioSource.isPlaying);

				__Again.Run ("click Canvas/SoundButton");
				Assert.True (Game.SavedSetting ().SoundEnabled);
				Assert.Equal ("SoundOn", __Again.Find ("Canvas/SoundButton").GetComponent<Image> ().sprite.name);
				Assert.True (GameMusicController.Instance.mAudioSource.isPlaying);
			}
		}
	}

	[Fact]
	public void HelpButtonShowsTheHelpAndItsExitHidesIt () {
		using (Game __Game = new Game ().Start ()) {
			Assert.False (__Game.Shown ("Canvas/Help"));
			__Game.Run ("click Canvas/HelpButton");
			Assert.True (__Game.Shown ("Canvas/Help"));
			__Game.Run ("click Canvas/Help/Exit");
			Assert.False (__Game.Shown ("Canvas/Help"));
		}
	}

	[Fact]
	public void ResetPanelNoKeepsTheBestAndYesSavesScoreZeroAndLevelOne () {
		using (Game __Game = Game.Saved (35, 4).Start ()) {
			Assert.False (__Game.Shown ("Canvas/ResetPanel"));
			__Game.Run ("click Canvas/ResetButton");
			Assert.True (__Game.Shown ("Canvas/ResetPanel"));
			__Game.Run ("click Canvas/ResetPanel/No");
			Assert.False (__Game.Shown ("Canvas/ResetPanel"));
			Assert.Equal (35, Game.SavedSetting ().MaxScore);
			Assert.Equal (4, Game.SavedSetting ().MaxLevel);
			Assert.Equal ("Score 35", __Game.Text ("Canvas/ScoreText"));

			__Game.Run ("click Canvas/ResetButton", "click Canvas/ResetPanel/Yes");
			Assert.False (__Game.Shown ("Canvas/ResetPanel"));
			Assert.Equal (0, Game.SavedSetting ().MaxScore);
			Assert.Equal (1, Game.SavedSetting ().MaxLevel);
			Assert.Equal ("Score 0", __Game.Text ("Canvas/ScoreText"));
			Assert.Equal ("Level 1", __Game.Text ("Canvas/Level"));
		}
	}

	[Fact]
	public void EscapeInTheGameShowsTheExitPanelAndStopsTouchUntilNoThenYesQuits () {
		// Play moves from the start screen into the game scene, where AimLine and the ball list
		// exist.
		using (Game __Game = new Game ().Start ().Play ()) {
			LineRenderer __Aim = __Game.Find ("AimLine").GetComponent<LineRenderer> ();
			Assert.False (__Game.Shown ("Canvas/EndPanel3"));
			__Game.Run ("key Escape");
			Assert.True (__Game.Shown ("Canvas/EndPanel3"));

			// While the panel shows, a drag must not move the aim line's second point from zero.
			__Game.Run ("down 320 300", "move 320 420");
			Assert.Equal (Vector3.zero, __Aim.GetPosition (1));
			// Forty frames after release the first ball is still inactive, so no shot was fired.
			__Game.Run ("up 320 420", "frames 40");
			Assert.False (GameController.Instance.BallControllerList[0].IsActive);

			__Game.Run ("click Canvas/EndPanel3/No");
			Assert.False (__Game.Shown ("Canvas/EndPanel3"));
			__Game.Run ("down 320 300", "move 320 420");
			Assert.NotEqual (Vector3.zero, __Aim.GetPosition (1));

			__Game.Run ("up 320 420", "key Escape", "click Canvas/EndPanel3/Yes");
			Assert.True (__Game.Host.HasQuit);
		}
	}

	[Fact]
	public void EscapeOnTheStartScreenShowsItsExitPanelAndNoHidesIt () {
		using (Game __Game = new Game ().Start ()) {
			Assert.False (__Game.Shown ("Canvas/ExitPanel"));
			__Game.Run ("key Escape");
			Assert.True (__Game.Shown ("Canvas/ExitPanel"));
			__Game.Run ("click Canvas/ExitPanel/No");
			Assert.False (__Game.Shown ("Canvas/ExitPanel"));
			Assert.False (__Game.Host.HasQuit);
		}
	}

	[Fact]
	public void AdPanelsTakeTurnsThirtySecondsEachThenNoneAndAClickOpensThatPanelsStore () {
		string[] __Stores = { "gameone", "gametwo", "gamethree", "gamefour" };
		using (Game __Game = new Game ().Start ()) {
			// A second before and after each turn's end, into the next cycle
			foreach (int __Second in new int[] { 29, 31, 59, 61, 89, 91, 119, 121, 149, 151 }) {
				// Converts the seconds left into frames at 60 per second, truncated. Starting from
				// time 0 with the target at 29 seconds, this runs 1740 frames.
				__Game.Run ("frames " + (int)((__Second - Time.unscaledTime) * 60));
				// Works out which of the four panels should show. For example, 31 gives turn 1,
				// 121 gives turn 4 (no panel), and 151 wraps to turn 0 again.
				int __Turn = __Second % 150 / 30;
				for (int i = 0; i < 4; i++) {
					Assert.Equal (i == __Turn, __Game.Shown ("Canvas/Reklam/ReklamPanel" + (i + 1)));
				}
				// Clicks only when a panel is showing, one second after its turn begins. Run's
				// trimmed output must be the OpenURL line for that panel's store.
				if (__Turn < 4 && __Second % 30 == 1) {
					Assert.Equal ("OpenURL https://play.google.com/store/apps/details?id=com.example." + __Stores[__Turn],
						__Game.Run ("click Canvas/Reklam/ReklamPanel" + (__Turn + 1)).Trim ());
				}
			}
		}
	}
}

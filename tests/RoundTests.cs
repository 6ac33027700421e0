/*
 * Drives whole rounds through the host's pointer, touch and land commands. It checks aiming and
 * launching, scoring, the step from wave to wave and from level to level, game over with its last
 * chance, and the best score saved to the setting file and posted to Facebook. PlayRound plays one
 * full round. Several tests add a box with CreateBox, and the game-over tests touch a body to
 * BallLauncher to open the end panels. Ad results are set with Advertisement's test hook just
 * before the button that would show the ad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Launch, land every ball, then run 100 frames so the next wave has come in.
	/// </summary>
	static void PlayRound (Game _Game) {
		_Game.Launch ();
		_Game.LandAll ();
		_Game.Run ("frames 100");
	}

	static Vector2 Velocity (GameObject _Ball) {
		return _Ball.GetComponent<Rigidbody2D> ().velocity;
	}

	/// <summary>
	/// The aim line must start at x 0 and the given y, and end at the given point.
	/// </summary>
	static void AssertLine (float _FromY, float _ToX, float _ToY, LineRenderer _Line) {
		Assert.Equal (0, _Line.GetPosition (0).x, 2);
		Assert.Equal (_FromY, _Line.GetPosition (0).y, 2);
		Assert.Equal (_ToX, _Line.GetPosition (1).x, 2);
		Assert.Equal (_ToY, _Line.GetPosition (1).y, 2);
	}

	[Fact]
	public void ADragAimsFromTheLauncherAndReleaseLaunchesEveryBallInTurn () {
		using (Game __Game = new Game ().Start ().Play ()) {
			PlayRound (__Game);
			List<GameObject> __Balls = Game.Named ("Ball(Clone)");
			Assert.Equal (2, __Balls.Count);

			// A drag 120 pixels up from 320,300 aims straight up, with the line running from y
			// -250 to 750.
			__Game.Run ("down 320 300", "move 320 420");
			AssertLine (-250, 0, 750, __Game.Find ("AimLine").GetComponent<LineRenderer> ());
			// One frame after release only one ball moves; ten frames on, both fly straight up at
			// 600.
			__Game.Run ("up 320 420", "frames 1");
			Assert.Single (__Balls, b => Velocity (b).magnitude > 0);
			__Game.Run ("frames 10");
			Assert.All (__Balls, b => Assert.Equal (600, Velocity (b).y, 2));
		}
	}

	[Fact]
	public void TouchType2AimsAwayShortOrBackwardDragsLaunchNothingAndTheAngleIsHeldAt75 () {
		using (Game __Game = new Game ()) {
			cSettingEntity __Setting = cSettingEntity.GetSettingEntity ();
			// Saved before Start, so the game plays with TouchType 2.
			__Setting.TouchType = 2;
			__Setting.Save ();
			__Game.Start ().Play ();
			GameObject __Ball = Game.Named ("Ball(Clone)")[0];
			LineRenderer __Line = __Game.Find ("AimLine").GetComponent<LineRenderer> ();

			// a drag down aims up
			__Game.Run ("down 320 420", "move 320 300");
			AssertLine (-250, 0, 750, __Line);
			// 25 pixels are under 20 units
			__Game.Run ("move 320 395");
			// The short drag clears the line to zeros, and its release launches nothing.
			AssertLine (0, 0, 0, __Line);
			__Game.Run ("up 320 395", "frames 10");
			Assert.Equal (0, Velocity (__Ball).magnitude);
			// a drag up aims down
			__Game.Run ("down 320 300", "move 320 420", "up 320 420", "frames 10");
			Assert.Equal (0, Velocity (__Ball).magnitude);

			// 80 degrees to the right is held at 75
			__Game.Run ("down 420 420", "move 320 402", "up 320 402", "frames 10");
			// A speed of 600 at 75 degrees gives about 579.6 across and 155.3 up.
			Assert.Equal (600 * Mathf.Sin (75 * Mathf.Deg2Rad), Velocity (__Ball).x, 1);
			Assert.Equal (600 * Mathf.Cos (75 * Mathf.Deg2Rad), Velocity (__Ball).y, 1);
		}
	}

	[Fact]
	public void ABallHitLowersTheNumberAndScoresAndAtZeroTheItemGoesBackToThePool () {
		using (Game __Game = new Game ().Start ().Play ()) {
			// A power-2 box in column 3 of row 0: the first hit leaves 1 and scores 1.
			cBaseDestroyableItem __Box = DestroyableItemFactory.CreateBox (3, 0, 2, GameController.Instance.WaveCount);
			__Game.Run ("frames 5");
			__Game.Launch ();
			GameObject __Ball = Game.Named ("Ball(Clone)")[0];

			__Game.Touch (__Ball, __Box.ItemBody);
			Assert.Equal ("1", Game.Number (__Box.ItemBody));
			Assert.Equal ("1", __Game.Text ("Canvas/ScoreText"));
			Assert.True (BallSoundController.Instance.mAudioSource.isPlaying);

			// The second hit reaches zero, so the body hides at once while its parent stays; 130
			// frames later the parent is inactive and the body active again, ready for reuse.
			__Game.Touch (__Ball, __Box.ItemBody);
			__Game.Run ("frames 2");
			Assert.Equal ("2", __Game.Text ("Canvas/ScoreText"));
			Assert.False (__Box.ItemBody.activeSelf);
			Assert.True (__Box.gameObject.activeSelf);
			__Game.Run ("frames 130");
			Assert.False (__Box.gameObject.activeSelf);
			Assert.True (__Box.ItemBody.activeSelf);
		}
	}

	[Fact]
	public void WithSoundOffABallHitPlaysNoSound () {
		using (Game __Game = new Game ().Start ()) {
			__Game.Run ("click Canvas/SoundButton");
			__Game.Play ();
			__Game.Launch ();
			GameObject __Body = Game.Bodies ()[0];
			__Game.Touch (Game.Named ("Ball(Clone)")[0], __Body);
			Assert.Equal ("1", __Game.Text ("Canvas/ScoreText"));
			Assert.False (BallSoundController.Instance.mAudioSource.isPlaying);
		}
	}

	[Fact]
	public void LandedBallsMoveTheLauncherToTheFirstOnesXAndTheNextWaveWaitsForTheLast () {
		using (Game __Game = new Game ().Start ().Play ()) {
			PlayRound (__Game);
			__Game.Launch ();
			List<GameObject> __Balls = Game.Named ("Ball(Clone)");
			// A body away from x 0, whose x the launcher is then checked against.
			GameObject __Body = Game.Bodies ().First (b => b.transform.position.x != 0);
			float __X = __Body.transform.position.x;

			__Game.Touch (__Balls[0], __Body);
			// The first ball to land moves GunPosition.x to that body's x, but the wave stays at
			// 2; it turns to 3 only when the second ball lands, and GunPosition stays where the
			// first put it.
			__Game.Run ("land " + __Balls[0].GetInstanceID (), "frames 100");
			Assert.Equal (__X, GameController.Instance.GunPosition.x, 2);
			Assert.Equal ("Wave 2", __Game.Text ("WaveTextMesh"));

			__Game.Run ("land " + __Balls[1].GetInstanceID (), "frames 100");
			Assert.Equal (__X, GameController.Instance.GunPosition.x, 2);
			Assert.Equal ("Wave 3", __Game.Text ("WaveTextMesh"));
		}
	}

	[Fact]
	public void AfterTheLevelsWavesTheBestIsSavedAndTheNextLevelLoads () {
		string __DataPath;
		using (Game __Game = new Game ().Start ().Play ()) {
			__DataPath = __Game.DataPath;
			// Each of the 12 waves scores one hit. MaxLevel stays 1 in the file until all are
			// done, and then level 2 and the best of 12 are saved.
			for (int i = 1; i <= 12; i++) {
				Assert.Equal ("Wave " + i, __Game.Text ("WaveTextMesh"));
				Assert.Equal (1, Game.SavedSetting ().MaxLevel);
				__Game.Launch ();
				__Game.Run ("frames 20");
				__Game.Touch (Game.Named ("Ball(Clone)")[0], Game.Bodies ()[0]);
				__Game.LandAll ();
				__Game.Run ("frames 100");
			}
			__Game.Run ("frames 150");

			Assert.Equal (2, Game.SavedSetting ().MaxLevel);
			Assert.Equal (12, Game.SavedSetting ().MaxScore);
			Assert.Equal ("Level\n   2", __Game.Text ("LevelText"));
			Assert.Equal ("B.Radius : 1.1", __Game.Text ("Canvas/BallRadiusText"));
			Assert.Equal ("Wave 1", __Game.Text ("WaveTextMesh"));
		}
		// A new Game on the same folder shows level 2 and score 12 on the start screen.
		using (Game __Game = new Game (__DataPath).Start ()) {
			Assert.Equal ("Level 2", __Game.Text ("Canvas/Level"));
			Assert.Equal ("Score 12", __Game.Text ("Canvas/ScoreText"));
		}
	}

	[Fact]
	public void AnItemAtTheLauncherGivesALastChanceThenTheGameEndsAndPostsTheBestToFacebook () {
		// Best 25 at level 3 is saved, and the player is signed in before start.
		using (Game __Game = Game.Saved (25, 3)) {
			FB.LogInForTest ("me");
			__Game.Start ().Play ();
			cBaseDestroyableItem __Second = DestroyableItemFactory.CreateBox (3, 0, 3, GameController.Instance.WaveCount);
			__Game.Run ("frames 5");
			GameObject __Launcher = __Game.Find ("BallLauncher");
			GameObject __First = Game.Bodies ().First (b => b != __Second.ItemBody);

			// A body on the launcher opens EndPanel; LastChance clears that body and keeps the
			// box.
			__Game.Touch (__First, __Launcher);
			Assert.True (__Game.Shown ("Canvas/EndPanel"));
			__Game.Run ("click Canvas/EndPanel/LastChance", "frames 150");
			Assert.False (__Game.Shown ("Canvas/EndPanel"));
			Assert.False (__First.activeInHierarchy);
			Assert.True (__Second.ItemBody.activeInHierarchy);
			// a point over the best
			__Game.Launch ();
			__Game.Touch (Game.Named ("Ball(Clone)")[0], __Second.ItemBody);
			__Game.LandAll ();
			__Game.Run ("frames 100");
			Assert.Equal ("Wave 2", __Game.Text ("WaveTextMesh"));

			// The box on the launcher opens EndPanel2, and the file already holds level 3 and the
			// best of 26.
			__Game.Touch (__Second.ItemBody, __Launcher);
			Assert.True (__Game.Shown ("Canvas/EndPanel2"));
			Assert.Equal (3, Game.SavedSetting ().MaxLevel);
			Assert.Equal (26, Game.SavedSetting ().MaxScore);
			GameController __Old = GameController.Instance;
			// GoBack reloads the scene, giving a new GameController and wave 1.
			__Game.Run ("click Canvas/EndPanel2/GoBack", "frames 150");
			Assert.NotSame (__Old, GameController.Instance);
			Assert.Equal ("Wave 1", __Game.Text ("WaveTextMesh"));

			object __Posted = null;
			// Asks the FB test API for the scores and keeps the one of user me, which must be 26.
			FB.API ("/app/scores", HttpMethod.GET, r => __Posted = ((List<object>)r.ResultDictionary["data"]).Cast<Dictionary<string, object>> ()
				.Single (s => ((Dictionary<string, object>)s["user"])["id"].Equals ("me"))["score"]);
			Assert.Equal (26, Convert.ToInt64 (__Posted));
		}
	}

	[Fact]
	public void GoBackAtTheFirstEndPanelSavesANewBestScore () {
		// One hit, then a body on the launcher; GoBack at EndPanel saves 26 over the saved 25
		// within 5 frames.
		using (Game __Game = Game.Saved (25, 1).Start ().Play ()) {
			List<GameObject> __Bodies = Game.Bodies ();
			__Game.Launch ();
			__Game.Touch (Game.Named ("Ball(Clone)")[0], __Bodies[0]);
			__Game.Touch (__Bodies[1], __Game.Find ("BallLauncher"));
			__Game.Run ("click Canvas/EndPanel/GoBack", "frames 5");
			Assert.Equal (26, Game.SavedSetting ().MaxScore);
		}
	}

	[Fact]
	public void LastChanceGoesThroughAFinishedAdNotASkippedOneAndGameOverShowsAReadyVideo () {
		using (Game __Game = new Game ().Start ().Play ()) {
			DestroyableItemFactory.CreateBox (3, 0, 3, GameController.Instance.WaveCount);
			__Game.Run ("frames 5");
			GameObject __Launcher = __Game.Find ("BallLauncher");
			List<GameObject> __Bodies = Game.Bodies ();
			__Game.Touch (__Bodies[0], __Launcher);

			// A skipped ad is used up without a last chance: the panel stays open and the body
			// stays.
			Advertisement.MakeReadyForTest (ShowResult.Skipped);
			__Game.Run ("click Canvas/EndPanel/LastChance", "frames 150");
			Assert.False (Advertisement.IsReady ());
			Assert.True (__Game.Shown ("Canvas/EndPanel"));
			Assert.True (__Bodies[0].activeInHierarchy);

			// A finished ad clears the body and closes the panel.
			Advertisement.MakeReadyForTest (ShowResult.Finished);
			__Game.Run ("click Canvas/EndPanel/LastChance", "frames 150");
			Assert.False (__Game.Shown ("Canvas/EndPanel"));
			Assert.False (__Bodies[0].activeInHierarchy);

			__Game.Touch (__Bodies[1], __Launcher);
			// At the second game over, GoBack uses the ready ad, which is no longer ready
			// afterwards, and reloads the scene.
			Advertisement.MakeReadyForTest (ShowResult.Finished);
			GameController __Old = GameController.Instance;
			__Game.Run ("click Canvas/EndPanel2/GoBack", "frames 5");
			Assert.False (Advertisement.IsReady ());
			Assert.NotSame (__Old, GameController.Instance);
		}
	}
}

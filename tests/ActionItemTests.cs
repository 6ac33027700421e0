/*
 * Checks each action item's effect when the ball or the laser touches it, and that untouched items
 * outlast a round. Most tests start from Round, place items with DestroyableItemFactory in a
 * column of row 1, run two frames, and then drive contacts with Game.Touch. LandAll ends the round
 * by landing every ball and running 60 frames, and the tests then check which objects are still
 * active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Seed 1's first wave is a box in column 0 and a triangle in column 6, both of power 1; the items
// are placed in the row below the top one, where that wave stands, while the ball flies.
public class ActionItemTests
{
	/// <summary>
	/// Seed 1 with its balls launched, so a ball is in flight for the touches; the caller disposes
	/// the game.
	/// </summary>
	static Game Round () {
		Game __Game = new Game ().Start ().Play ();
		__Game.Launch ();
		return __Game;
	}

	/// <summary>
	/// Finds the one shown ItemBody whose parent is a clone of the named prefab; Single throws
	/// unless the wave holds exactly one such body.
	/// </summary>
	static GameObject Body (string _Item) {
		return Game.Bodies ().Single (b => b.transform.parent.gameObject.name == _Item + "(Clone)");
	}

	static GameObject Ball () {
		return Game.Named ("Ball(Clone)")[0];
	}

	/// <summary>
	/// Bombs and plus items are touched through this named child, not through their root.
	/// </summary>
	static GameObject Inner (Component _Item, string _Name) {
		return _Item.transform.Find (_Name).gameObject;
	}

	static int Wave () {
		return GameController.Instance.WaveCount;
	}

	[Fact]
	public void BlackHolePullsNearItemsUntilTheRoundEndsThenDisappears () {
		using (Game __Game = Round ()) {
			// Columns are 50 apart from x -175, so the hole in column 2 sits at -75: 100 from the
			// box at -175 and 200 from the triangle at 125.
			GameObject __Hole = DestroyableItemFactory.CreateBlackHole (2, 1, Wave ()).gameObject;
			__Game.Run ("frames 2");
			GameObject __Box = Body ("Box"), __Far = Body ("Tringle");
			Vector3 __FarAt = __Far.transform.position;

			// Ten frames after the touch, the box has moved 15 to 30 units from -175 towards the
			// hole.
			__Game.Touch (Ball (), __Hole);
			__Game.Run ("frames 10");
			// 100 away, the box is pulled towards 50 from the hole; the triangle, 200 away, stays
			Assert.InRange (__Box.transform.position.x, -160, -145);
			Assert.Equal (__FarAt, __Far.transform.position);

			// Let go at once: it would be near -125 by now
			__Game.LandAll ();
			Assert.InRange (__Box.transform.position.x, -160, -145);
			Assert.False (__Hole.activeSelf);
		}
	}

	[Fact]
	public void BombsDestroyAndScoreWhatTheyTouchAndExplodeAtTheRoundsEnd () {
		using (Game __Game = Round ()) {
			cBombController __Bomb = DestroyableItemFactory.CreateBomb (1, 1, Wave ());
			cBombController2 __Bomb2 = DestroyableItemFactory.CreateBomb2 (5, 1, Wave ());
			__Game.Run ("frames 2");
			GameObject __Box = Body ("Box"), __Tringle = Body ("Tringle");

			__Game.Touch (Ball (), Inner (__Bomb, "BombInner"));
			__Game.Touch (Ball (), Inner (__Bomb2, "BombInner"));
			__Game.Run ("frames 30");
			// Thirty frames after the ball's touch, the first bomb has grown past scale 1.01,
			// while the second keeps scale 1.
			Assert.True (__Bomb.transform.localScale.x > 1.01f);
			Assert.Equal (1, __Bomb2.transform.localScale.x);

			// Each inner part deactivates the body it touches at once, and the two power-1 bodies
			// score 2.
			__Game.Touch (Inner (__Bomb, "BombInner"), __Box);
			__Game.Touch (Inner (__Bomb2, "BombInner"), __Tringle);
			Assert.False (__Box.activeInHierarchy);
			Assert.False (__Tringle.activeInHierarchy);
			Assert.Equal ("2", __Game.Text ("Canvas/ScoreText"));

			__Game.LandAll ();
			// At the round's end both inner parts go while the first bomb's root stays active;
			// within 70 more frames both roots are inactive.
			Assert.False (Inner (__Bomb, "BombInner").activeSelf);
			Assert.False (Inner (__Bomb2, "BombInner").activeSelf);
			Assert.True (__Bomb.gameObject.activeSelf);
			__Game.Run ("frames 70");
			Assert.False (__Bomb.gameObject.activeSelf);
			Assert.False (__Bomb2.gameObject.activeSelf);
		}
	}

	[Fact]
	public void RedBombRemovesTheBallWithABangAndExplodes () {
		using (Game __Game = Round ()) {
			cRedBombController __Bomb = DestroyableItemFactory.CreateRedBomb (1, 1, Wave ());
			__Game.Run ("frames 2");
			GameObject __Ball = Ball ();

			// The ball is deactivated and dropped from BallControllerList at once, and one
			// BangEffect clone appears at the bomb's position, emitting.
			__Game.Touch (__Ball, Inner (__Bomb, "BombInner"));
			Assert.False (__Ball.activeSelf);
			Assert.DoesNotContain (__Ball.GetComponent<cBallController> (), GameController.Instance.BallControllerList);
			GameObject __Bang = Game.Named ("BangEffect(Clone)").Single ();
			Assert.Equal (__Bomb.transform.position, __Bang.transform.position);
			Assert.True (__Bang.GetComponent<ParticleSystem> ().enableEmission);

			// No ball left: the round ends
			__Game.Run ("frames 60");
			// Sixty frames on, the inner part is gone but the bang still shows; the bang is gone
			// by frame 90 and the bomb root by frame 150.
			Assert.False (Inner (__Bomb, "BombInner").activeSelf);
			Assert.True (__Bang.activeSelf);
			__Game.Run ("frames 30");
			Assert.False (__Bang.activeSelf);
			__Game.Run ("frames 60");
			Assert.False (__Bomb.gameObject.activeSelf);
		}
	}

	[Fact]
	public void RedBomb2BlowsNearItemsAwayAndExplodes () {
		using (Game __Game = Round ()) {
			cRedBomb2Controller __Bomb = DestroyableItemFactory.CreateRedBomb2 (1, 1, Wave ());
			__Game.Run ("frames 2");

			__Game.Touch (Ball (), Inner (__Bomb, "BombInner"));
			// The box in column 0 lies straight left of the bomb in column 1, on the same row, so
			// it flies left with almost no y; the triangle gets no velocity.
			Vector2 __Away = Body ("Box").GetComponent<Rigidbody2D> ().velocity;
			Assert.True (__Away.x < 0);
			Assert.InRange (__Away.y, -1, 1);
			Assert.Equal (0, Body ("Tringle").GetComponent<Rigidbody2D> ().velocity.magnitude);
			Assert.False (Inner (__Bomb, "BombInner").activeSelf);
			__Game.Run ("frames 125");
			Assert.False (__Bomb.gameObject.activeSelf);
		}
	}

	[Fact]
	public void RedPlusRaisesAndGreenPlusLowersEveryItemForTheScore () {
		using (Game __Game = Round ()) {
			cRedPlusController __Red = DestroyableItemFactory.CreateRedPlus (1, 1, Wave ());
			cGreenPlusController __Green = DestroyableItemFactory.CreateGreenPlus (2, 1, Wave ());
			__Game.Run ("frames 2");

			// The red plus raises both power-1 bodies to 2, and the score reads -2.
			__Game.Touch (Ball (), Inner (__Red, "RedPlusInner"));
			Assert.All (Game.Bodies (), b => Assert.Equal ("2", Game.Number (b)));
			Assert.Equal ("-2", __Game.Text ("Canvas/ScoreText"));
			// The numbers settle first: cBaseDestroyableItem shows a stale number if a power goes back before that
			__Game.Run ("frames 60");

			__Game.Touch (Ball (), Inner (__Green, "GreenPlusInner"));
			Assert.All (Game.Bodies (), b => Assert.Equal ("1", Game.Number (b)));
			Assert.Equal ("0", __Game.Text ("Canvas/ScoreText"));
		}
	}

	[Fact]
	public void TheLaserDestroysWhatItTouchesAndKeepsNewLaserStartersAndBallAddersAwayUntilTheNextLaunch () {
		// Seed 100's first wave has a laser starter; without the laser, its second wave has a laser starter and a ball adder
		foreach (bool __Laser in new bool[] { false, true }) {
			using (Game __Game = new Game ().Start ().Play ("Rigid", 100)) {
				__Game.Launch ();
				if (__Laser) {
					// The ball on the laser starter shows the Laser, which then deactivates the
					// first body it touches.
					__Game.Touch (Ball (), Game.Named ("LaserStarter(Clone)").Single ());
					GameObject __Box = Game.Bodies ()[0];
					__Game.Touch (__Game.Find ("Laser"), __Box);
					Assert.False (__Box.activeInHierarchy);
				}
				// Reseeding with 100 before the round ends sets which items the next wave draws.
				__Game.Run ("seed 100");
				__Game.LandAll ();
				__Game.Run ("frames 60");
				Assert.Equal (__Laser, __Game.Shown ("Laser"));
				// New items stand in the top row at y 175: with the laser on none of them is a
				// laser starter or ball adder, without it two are.
				Assert.Equal (__Laser ? 0 : 2, Game.Named ("LaserStarter(Clone)").Concat (Game.Named ("BallAdder(Clone)")).Count (i => i.transform.position.y > 150));

				__Game.Launch ();
				Assert.False (__Game.Shown ("Laser"));
			}
		}
	}

	[Fact]
	public void BallAdderAddsABallAtTheLauncher () {
		using (Game __Game = Round ()) {
			cBallAdderController __Adder = DestroyableItemFactory.CreateBallAdder (1, 1, Wave ());
			__Game.Run ("frames 2");

			__Game.Touch (Ball (), __Adder.gameObject);
			Assert.False (__Adder.gameObject.activeSelf);
			Assert.Equal (2, GameController.Instance.BallControllerList.Count);
			Assert.Contains (Game.Named ("Ball(Clone)"), b => b.transform.position.Equals (GameController.Instance.GunPosition));
		}
	}

	[Fact]
	public void UntouchedActionItemsOutlastTheRoundAndMoveDown () {
		using (Game __Game = Round ()) {
			Component[] __Items = { DestroyableItemFactory.CreateBomb (1, 1, Wave ()), DestroyableItemFactory.CreateRedBomb (2, 1, Wave ()),
			                        DestroyableItemFactory.CreateBlackHole (3, 1, Wave ()), DestroyableItemFactory.CreateGreenPlus (4, 1, Wave ()) };
			__Game.Run ("frames 2");

			__Game.LandAll ();
			__Game.Run ("frames 130");
			// After landing and 130 more frames, every item is still active and one 50-unit row
			// lower, at y 125.
			Assert.All (__Items, i => Assert.True (i.gameObject.activeInHierarchy));
			Assert.All (__Items, i => Assert.Equal (125, i.transform.position.y, 1));
		}
	}

	[Fact]
	public void TheLaserClearsTheActionItemsItTouches () {
		using (Game __Game = Round ()) {
			cBombController __Bomb = DestroyableItemFactory.CreateBomb (1, 1, Wave ());
			GameObject __Hole = DestroyableItemFactory.CreateBlackHole (2, 1, Wave ()).gameObject;
			GameObject __Adder = DestroyableItemFactory.CreateBallAdder (3, 1, Wave ()).gameObject;
			GameObject __Starter = DestroyableItemFactory.CreateLaserStarter (4, 1, Wave ()).gameObject;
			__Game.Run ("frames 2");
			__Game.Touch (Ball (), __Starter);

			// The laser deactivates the bomb's inner part, the hole and the adder, and an adder
			// cleared this way adds no ball.
			foreach (GameObject __Item in new GameObject[] { Inner (__Bomb, "BombInner"), __Hole, __Adder }) {
				__Game.Touch (__Game.Find ("Laser"), __Item);
				Assert.False (__Item.activeSelf);
			}
			Assert.Single (GameController.Instance.BallControllerList);
			__Game.Run ("frames 125");
			Assert.False (__Bomb.gameObject.activeSelf);
		}
	}
}

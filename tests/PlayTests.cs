/*
 * Checks the first wave and the step to the next. Seed 1's bodies stand in distinct columns 50
 * apart from x -175, on the row at y 175, all at power 1 with a single ball. After one round they
 * move down to 125, the new wave's bodies carry 2, and a second ball is in play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void AWaveFillsFreeTopCellsAndMovesDownARowEachWave () {
		using (Game __Game = new Game ().Start ().Play ()) {
			var __First = Game.Bodies ();
			Assert.InRange (__First.Count, 1, 8);
			Assert.Equal (__First.Count, __First.Select (b => b.transform.position.x).Distinct ().Count ());
			foreach (GameObject __Body in __First) {
				Assert.Equal (0, (__Body.transform.position.x + 175) % 50, 2);
				Assert.Equal (175, __Body.transform.position.y, 1);
				Assert.Equal ("1", Game.Number (__Body));
			}
			Assert.Single (Game.Named ("Ball(Clone)"));

			__Game.Launch ();
			__Game.LandAll ();
			__Game.Run ("frames 100");

			Assert.Equal ("Wave 2", __Game.Text ("WaveTextMesh"));
			Assert.All (__First, b => Assert.Equal (125, b.transform.position.y, 1));
			var __Second = Game.Bodies ().Except (__First).ToList ();
			Assert.NotEmpty (__Second);
			Assert.All (__Second, b => Assert.Equal ("2", Game.Number (b)));
			Assert.Equal (2, Game.Named ("Ball(Clone)").Count);
		}
	}
}

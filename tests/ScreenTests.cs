/*
 * Starts a saved game in its splash scene and runs it one frame at a time. On each frame it
 * records the loading bar's width, then checks the start screen's level count, music and saved
 * best score and level.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void SplashLoadsAndOpensTheStartScreenWithTheSavedBest () {
		using (Game __Game = Game.Saved (35, 4)) {
			__Game.Host = new Host (__Game.DataPath);
			System.Collections.Generic.List<float> __Widths = new System.Collections.Generic.List<float> ();
			// Each pass runs exactly one frame, so the list holds one width sample per frame until
			// the scene changes.
			while (Application.loadedLevelName == "SplashScreen") {
				__Game.Run ("frames 1");
				RectTransform __Bar = __Game.Find ("Canvas/LoadingProgressContainer/LoadingProgress")?.transform as RectTransform;
				if (__Bar != null) {
					__Widths.Add (__Bar.sizeDelta.x);
				}
			}
			// 200 wide from the start, then the bar follows the loading's progress
			Assert.Equal (new float[] { 0, 100, 200 }, System.Linq.Enumerable.SkipWhile (__Widths, w => w == 200));
			Assert.Equal ("StartScreen", Application.loadedLevelName);
			__Game.Run ("frames 1");
			Assert.Equal (499, LevelConfig.LevelList.Count);
			Assert.True (GameMusicController.Instance.mAudioSource.isPlaying);
			Assert.Equal ("Score 35", __Game.Text ("Canvas/ScoreText"));
			Assert.Equal ("Level 4", __Game.Text ("Canvas/Level"));
		}
	}
}

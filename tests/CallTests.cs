/*
 * Checks the parts around play: the Facebook friend target, language choice and its refreshers,
 * the music fades and the sound setting, and saved entities read back from the data folder. FB
 * test helpers sign in and add friend scores before the game starts. The entity tests make a Game
 * only for its fresh data folder, then add rows and read them back through GetEntityByID and
 * cBaseEntity.GetAll.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A caller's refresher: it counts the times it is told
public class CountingRefresher : cBaseLanguageRefresher
{
	/// <summary>
	/// SelectLanguage is expected to raise this by one on each call.
	/// </summary>
	public int Told;

	public override void RefreshLanguage () {
		Told++;
	}
}

public class CallTests
{
	[Fact]
	public void SignedOutTheFriendTargetStaysHiddenAndTheBallTextsShow () {
		using (Game __Game = new Game ().Start ().Play ()) {
			__Game.Run ("frames 60");
			// Signed out, the target is fully transparent and the three ball stat texts show.
			Assert.Equal (0, __Game.Find ("Canvas/TargetScore").GetComponent<CanvasGroup> ().alpha);
			Assert.True (__Game.Shown ("Canvas/BallMassText"));
			Assert.True (__Game.Shown ("Canvas/BallSpeedText"));
			Assert.True (__Game.Shown ("Canvas/BallRadiusText"));
		}
	}

	[Fact]
	public void SignedInTheNextFriendAboveShowsWithThePointsToGoThenTheOneAfter () {
		FB.LogInForTest ("me");
		FB.AddFriendScoreForTest ("f50", 50);
		FB.AddFriendScoreForTest ("f20", 20);
		// Best saved at 10, with friends at 20 and 50: the target is the friend at 20, with 10
		// points to go.
		using (Game __Game = Game.Saved (10, 1).Start ().Play ()) {
			GameObject __Target = __Game.Find ("Canvas/TargetScore");
			CanvasGroup __Group = __Target.GetComponent<CanvasGroup> ();
			float __ShownY = __Target.transform.localPosition.y;
			Assert.InRange (__Group.alpha, 0.95f, 1f);
			Assert.Equal ("10", __Game.Text ("Canvas/TargetScore/FriendScoreText"));
			Assert.NotNull (__Game.Find ("Canvas/TargetScore/ProfileImage").GetComponent<Image> ().sprite);
			Assert.False (__Game.Shown ("Canvas/BallMassText"));
			Assert.False (__Game.Shown ("Canvas/BallSpeedText"));
			Assert.False (__Game.Shown ("Canvas/BallRadiusText"));

			// A score of 21 passes the friend at 20, so the target becomes the friend at 50, with
			// 29 to go.
			GameGraph.Score = 21;
			float __MinAlpha = 1, __MaxY = __ShownY;
			// Sampling every frame catches the lowest alpha and the highest y reached during the
			// change between friends.
			for (int i = 0; i < 150; i++) {
				__Game.Run ("frames 1");
				__MinAlpha = System.Math.Min (__MinAlpha, __Group.alpha);
				__MaxY = System.Math.Max (__MaxY, __Target.transform.localPosition.y);
			}
			// it slid up out of sight before the next friend came down
			Assert.InRange (__MinAlpha, 0f, 0.1f);
			Assert.True (__MaxY > __ShownY + 90);
			Assert.InRange (__Group.alpha, 0.95f, 1f);
			Assert.InRange (__Target.transform.localPosition.y, __ShownY, __ShownY + 3);
			Assert.Equal ("29", __Game.Text ("Canvas/TargetScore/FriendScoreText"));
		}
	}

	[Fact]
	public void SelectedLanguageIsSavedGivesItsWordsAndTellsTheRefreshers () {
		using (Game __Game = new Game ().Start ()) {
			CountingRefresher __Refresher = new GameObject ("Refresher").AddComponent<CountingRefresher> ();

			// Each selection is saved and switches the words, including the not-found message, and
			// it tells the refresher once.
			LanguageManager.SelectLanguage ("tr");
			Assert.Equal ("tr", Game.SavedSetting ().LanguageCode);
			Assert.Equal ("Jip", LanguageManager.GetWordValue ("Jeep"));
			Assert.Equal ("Kelime bulunamadi!", LanguageManager.GetWordValue ("Nope"));
			Assert.Equal (1, __Refresher.Told);

			LanguageManager.SelectLanguage ("en");
			Assert.Equal ("en", Game.SavedSetting ().LanguageCode);
			Assert.Equal ("Jeep", LanguageManager.GetWordValue ("Jeep"));
			Assert.Equal ("Word value not found!", LanguageManager.GetWordValue ("Nope"));
			Assert.Equal (2, __Refresher.Told);
		}
	}

	[Fact]
	public void TheSavedLanguageIsTheOneInUseAtStartUp () {
		Game __Saved = new Game ();
		// The code is saved after Game points the database at its folder but before Start, so the
		// game starts with it.
		cSettingEntity __Setting = cSettingEntity.GetSettingEntity ();
		__Setting.LanguageCode = "tr";
		__Setting.Save ();
		using (Game __Game = __Saved.Start ()) {
			Assert.Equal ("Jip", LanguageManager.GetWordValue ("Jeep"));
		}
	}

	[Fact]
	public void MusicFollowsTheSoundSettingAndFadesOutAndIn () {
		using (Game __Game = new Game ().Start ()) {
			GameMusicController __Music = GameMusicController.Instance;
			AudioSource __Source = __Music.mAudioSource;
			Assert.True (__Source.isPlaying);
			__Music.Pause ();
			Assert.False (__Source.isPlaying);
			__Music.RestartMusic ();
			Assert.True (__Source.isPlaying);

			// The fade down loses about 0.01 a frame: the volume is near 0.7 after 30 frames, and
			// playback has stopped by frame 100.
			__Music.Stop_VolumeDown ();
			__Game.Run ("frames 30");
			Assert.True (__Source.isPlaying);
			Assert.InRange (__Source.volume, 0.65f, 0.75f);
			__Game.Run ("frames 70");
			Assert.False (__Source.isPlaying);

			// Fading up starts from 0 at the same rate, reaching 0.5 after 50 frames and 1 after
			// 100.
			__Music.Play_VolumeUp ();
			Assert.True (__Source.isPlaying);
			Assert.Equal (0, __Source.volume);
			__Game.Run ("frames 50");
			Assert.InRange (__Source.volume, 0.45f, 0.55f);
			__Game.Run ("frames 50");
			Assert.Equal (1, __Source.volume);

			// sound off: nothing starts the music
			GameGraph.Setting.SoundEnabled = false;
			__Music.Pause ();
			__Music.Play ();
			Assert.False (__Source.isPlaying);
			__Music.RestartMusic ();
			Assert.False (__Source.isPlaying);
			__Music.Play_VolumeUp ();
			Assert.False (__Source.isPlaying);
		}
	}

	/// <summary>
	/// Compares each public field by reflection, so the read-back entity must round-trip every
	/// value, not only its ID.
	/// </summary>
	static void AssertSameFields<T> (T _Expected, T _Actual) {
		Assert.NotNull (_Actual);
		foreach (var __Field in typeof (T).GetFields ()) {
			Assert.Equal (__Field.GetValue (_Expected), __Field.GetValue (_Actual));
		}
	}

	/// <summary>
	/// Adds a car with fixed values except for the given ID and fuel level.
	/// </summary>
	static cCarEntity AddCar (int _ID, int _FuelLevel) {
		return cCarEntity.Add (_ID, false, 500, "Jeep" + _ID, false, 11, 12, 1.5, 0.25, 0.75, 81, 0.3, 82, 0.15, 60,
			21, 22, 2.5, 1.25, 1.75, 91, 0.4, 92, 0.35, 180,
			3, 4, 5, 6, 7, 8, 9, 10, 11, 13,
			2, 3, 4, 5, 6, 7, 8, 9, 10, _FuelLevel,
			1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8, 1.9);
	}

	[Fact]
	public void SavedEntitiesComeBackFieldForFieldAndGoWhenDeleted () {
		using (Game __Game = new Game ()) {
			cCarEntity __Car = AddCar (3, 7);
			cCarEntity __Car2 = AddCar (4, 1);
			// 5000000000 is past int range, so a long value must survive the save.
			cAwardsEntity __Award = cAwardsEntity.Add (5, "Breaker", 3, 5000000000);

			AssertSameFields (__Car, cCarEntity.GetEntityByID (3));
			AssertSameFields (__Award, cAwardsEntity.GetEntityByID (5));
			// Sorted by ID before comparing with the cars as added.
			var __Cars = cBaseEntity.GetAll<cCarEntity> ().OrderBy (c => c.ID).ToList ();
			Assert.Equal (2, __Cars.Count);
			AssertSameFields (__Car, __Cars[0]);
			AssertSameFields (__Car2, __Cars[1]);
			AssertSameFields (__Award, cBaseEntity.GetAll<cAwardsEntity> ().Single ());
			Assert.Null (cCarEntity.GetEntityByID (9));
			Assert.Null (cAwardsEntity.GetEntityByID (9));

			// After Delete, the lookups give null and GetAll keeps only car 4.
			__Car.Delete ();
			__Award.Delete ();
			Assert.Null (cCarEntity.GetEntityByID (3));
			Assert.Null (cAwardsEntity.GetEntityByID (5));
			Assert.Equal (4, cBaseEntity.GetAll<cCarEntity> ().Single ().ID);
			Assert.Empty (cBaseEntity.GetAll<cAwardsEntity> ());

			// a float field comes back too
			cSpeedEntity __Speed = new cSpeedEntity ();
			__Speed.ID = 2;
			__Speed.Speed = 2.5f;
			__Speed.Save ();
			Assert.Equal (2.5f, new cSpeedEntity (2).Speed);
		}
	}

	[Fact]
	public void FuelTankTimeRunsFromTheBaseAtLevelOneToTheMaxAtTheTopLevel () {
		using (Game __Game = new Game ()) {
			// 60 s to 180 s over 13 levels: 10 s a level
			AddCar (3, 7);
			AddCar (4, 1);
			AddCar (5, 13);
			Assert.Equal (120, cCarEntity.GetEntityByID (3).GetCurrentFuelTankTime ());
			Assert.Equal (60, cCarEntity.GetEntityByID (4).GetCurrentFuelTankTime ());
			Assert.Equal (180, cCarEntity.GetEntityByID (5).GetCurrentFuelTankTime ());

			// the defaults: 60 s to 180 s over 15 levels
			cCarEntity __Default = new cCarEntity ();
			__Default.ID = 6;
			__Default.CurrentFuelTankSecond_Level = 15;
			__Default.Save ();
			Assert.Equal (180, cCarEntity.GetEntityByID (6).GetCurrentFuelTankTime ());
		}
	}
}

// An entity with a float field, which the game's entities don't have yet
[DBTable ("Data9")]
public class cSpeedEntity : cBaseEntity
{
	[DBField ("ID", 0)]
	[IDField]
	public int ID;
	/// <summary>
	/// A float column with default 0f, which the entity test reads back as 2.5 after Save.
	/// </summary>
	[DBField ("Speed", 0f)]
	public float Speed;

	/// <summary>
	/// Reads the saved row with this ID.
	/// </summary>
	public cSpeedEntity (int _ID) : base (_ID) {
	}

	public cSpeedEntity () {
	}
}

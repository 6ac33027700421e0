/*
 * Builds the list of level settings and looks a level up by number. Initialize must run before any
 * lookup; it creates the list and fills it only with the static pack, while the numbered packs add
 * other parameter sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelConfig {

	public static List<cLevel> LevelList;

	public static void Initialize () {
		LevelList = new List<cLevel> ();
		LoadStaticLevelPack ();
	}

	public static void LoadStaticLevelPack () {
		for (int x = 1; x < 500; x++) {
			// Levels 1 to 499: scale rises 0.1 per level from 1.0 to 3.9 and repeats every 30
			// levels, mass 0.001, waves 2x + 10 (level 1 gets 12), speed 600.
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 1f, 0.001f, x * 2 + 10, 600f));
		}
	}

	public static void LoadLevelPack_1 () {
		for (int x = 1; x < 21; x++) {
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 1f, x / 4f, x / 2 + 10, 600f));
		}
	}

	public static void LoadLevelPack_2 () {
		for (int x = 21; x < 41; x++) {
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 1f, x / 4f, x / 2 + 10, 500 + (x - 20) * 10));
		}
	}

	public static void LoadLevelPack_3 () {
		for (int x = 41; x < 61; x++) {
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 1f, x / 4f, x / 2 + 10, 400 + (x - 20) * 10));
		}
	}

	public static void LoadLevelPack_4 () {
		for (int x = 61; x < 81; x++) {
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 0.2f, x / 4f, x / 2 + 10, 500 + (x - 20) * 10));
		}
	}

	public static void LoadLevelPack_5 () {
		for (int x = 81; x < 101; x++) {
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 1f, 0.1f, x / 2 + 10, 500 + (x - 20) * 10));
		}
	}

	public static void LoadLevelPack_6 () {
		for (int x = 101; x < 121; x++) {
			LevelList.Add (new cLevel (x, ((x - 1) / 10f) % 3f + 0.2f, x / 4f, x / 2 + 10, 400 + (x - 20) * 10));
		}
	}

	public static cLevel GetLevelDetailByLevel (int _Level) {
		// Linear search; the first entry with a matching level wins.
		for ( int i = 0; i < LevelList.Count; i++ ) {
			if (LevelList [i].Level == _Level) {
				return LevelList [i];
			}
		}
		// Unlisted levels get computed values, e.g. level 600: scale 59.9 % 4 + 1 = 4.9, mass 50,
		// 310 waves, speed 6100.
		return new cLevel (_Level, ((_Level - 1) / 10f) % 4f + 1f, 50, _Level / 2 + 10, 300 + (_Level - 20) * 10);
	}
}

/// <summary>
/// Settings for one level, set only through the constructor, whose order puts scale before mass.
/// </summary>
public class cLevel {
	public int Level;
	public float BallScale;
	public float BallMass;
	public int WaveCount;
	public float BallSpeed;

	public cLevel (int _Level, float _BallScale, float _BallMass, int _WaveCount, float _BallSpeed) {
		this.Level = _Level;
		this.BallMass = _BallMass;
		this.BallScale = _BallScale;
		this.WaveCount = _WaveCount;
		this.BallSpeed = _BallSpeed;
	}
}

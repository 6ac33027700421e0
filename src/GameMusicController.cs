/*
 * Drives background music on a persistent object. Play obeys the sound setting, and the two volume
 * methods start a fade that Update advances by 0.01 per frame until it finishes.
 */
using UnityEngine;

public class GameMusicController : MonoBehaviour {

	public static GameMusicController Instance;
	public AudioSource mAudioSource;

	private bool VolumeAction;
	private int Direction;

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(transform.gameObject);
	}

	// Use this for initialization
	void Start () {
		mAudioSource = GetComponent<AudioSource>();
		mAudioSource.Pause();
	}

	public void Play() {
		// The null check covers calls made before Start has fetched the AudioSource.
		if(GameGraph.Setting.SoundEnabled == true && mAudioSource != null) {
			mAudioSource.Play();
		}
	}

	public void Pause() {
		mAudioSource.Pause();
	}

	public void RestartMusic() {
		mAudioSource.Stop();
		Play();
	}

	public void Stop_VolumeDown() {
		VolumeAction = true;
		Direction = 2;
	}

	public void Play_VolumeUp() {
		mAudioSource.volume = 0;
		VolumeAction = true;
		Direction = 1;

		if(GameGraph.Setting.SoundEnabled) {
			mAudioSource.Play();	
		}
	}

	void Update() {
		if(VolumeAction) {
			// Direction 2 fades out: from volume 1, after 96 frames the volume is 0.04 and the
			// music stops. Direction 1 fades in from 0 and snaps to 1 once past 0.95.
			if(Direction == 2) {
				mAudioSource.volume = mAudioSource.volume - 0.01f;
				if(mAudioSource.volume < 0.05f) {
					mAudioSource.Stop();
					VolumeAction = false;
				}
			} else if(Direction == 1) {
				mAudioSource.volume = mAudioSource.volume + 0.01f;
				if(mAudioSource.volume > 0.95f) {
					mAudioSource.volume = 1;
					VolumeAction = false;
				}
			}
		}
	}
}

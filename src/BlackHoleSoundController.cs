/*
 * Wraps one sound effect on an object that survives scene loads. Awake publishes this component as
 * Instance.
 */
using UnityEngine;

public class BlackHoleSoundController : MonoBehaviour {

	public static BlackHoleSoundController Instance;
	public AudioSource mAudioSource;

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(transform.gameObject);
	}

	// Use this for initialization
	void Start () {
		mAudioSource = GetComponent<AudioSource>();
		mAudioSource.Stop();
	}


	public void Play() {
		if(GameGraph.Setting.SoundEnabled == true) {
			// Stop then Play restarts a clip that is still playing instead of layering a second
			// copy.
			mAudioSource.Stop();
			mAudioSource.Play();
		}
	}
}

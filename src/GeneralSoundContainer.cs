/*
 * Keeps its game object alive across scene loads and does nothing else.
 */
using UnityEngine;

public class GeneralSoundContainer : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad(transform.gameObject);
	}
}

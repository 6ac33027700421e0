using System.Collections;
using UnityEngine;

public class cBangEffectScript : MonoBehaviour {

	private ParticleSystem m_ParticleSystem;

	public void Boom (Vector3 _Position) {
		this.transform.position = _Position;
		this.gameObject.SetActive (true);

		m_ParticleSystem = this.GetComponent<ParticleSystem> ();
		m_ParticleSystem.enableEmission = true;

		StartCoroutine (BoomCoroutine ());
	}

	// The bang lasts as long as the items' explosions, then it is free in the pool again
	private IEnumerator BoomCoroutine () {
		yield return new WaitForSeconds (1.5f);

		m_ParticleSystem.enableEmission = false;
		this.gameObject.SetActive (false);
	}
}

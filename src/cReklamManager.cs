/*
 * Rotates four child panels on a 150-second cycle of unscaled time, and opens a store page when a
 * panel's click handler runs. Start finds the panels by name under this transform and hides them.
 * Each frame, Update starts a coroutine that shows the panel for the current slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cReklamManager : MonoBehaviour {

	public static cReklamManager Instance;

	GameObject Reklam1, Reklam2, Reklam3 , Reklam4;

	public void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	public void Start () {
		// Each lookup reads .gameObject on the result, so a missing child name ends Start with an
		// exception.
		Reklam1 = transform.FindChild("ReklamPanel1").gameObject;	
		Reklam2 = transform.FindChild("ReklamPanel2").gameObject;
		Reklam3 = transform.FindChild("ReklamPanel3").gameObject;
		Reklam4 = transform.FindChild("ReklamPanel4").gameObject;


		Reklam1.SetActive(false);
		Reklam2.SetActive(false);
		Reklam3.SetActive(false);
		Reklam4.SetActive (false);
	}

	/// <summary>
	/// Each click handler opens a fixed store page for one panel through Application.OpenURL.
	/// </summary>
	public void Reklam1Click() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
	}

	public void Reklam2Click() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
	}

	public void Reklam3Click() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
	}

	public void Reklam4Click() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
	}

	// Update is called once per frame
	void Update () {

		StartCoroutine (Update_Cooroutine ());
	}

	IEnumerator Update_Cooroutine() {
		// Unscaled time keeps the rotation running when timeScale is changed. Each 30-second slot
		// shows one panel, and the last slot shows none. For example, time 275.4 gives 125, so all
		// four panels are hidden.
		int __Value = (int)(Time.unscaledTime % 150);

		if(__Value < 30) {
			Reklam1.SetActive(true);
			Reklam2.SetActive(false);
			Reklam3.SetActive(false);
			Reklam4.SetActive(false);
		} else if(__Value < 60) {
			Reklam1.SetActive(false);
			Reklam2.SetActive(true);
			Reklam3.SetActive(false);
			Reklam4.SetActive(false);
		} else if(__Value < 90) {
			Reklam1.SetActive(false);
			Reklam2.SetActive(false);
			Reklam3.SetActive(true);
			Reklam4.SetActive(false);
		} else if(__Value < 120) {
			Reklam1.SetActive(false);
			Reklam2.SetActive(false);
			Reklam3.SetActive(false);
			Reklam4.SetActive(true);
		} else if(__Value < 150) {
			Reklam1.SetActive(false);
			Reklam2.SetActive(false);
			Reklam3.SetActive(false);
			Reklam4.SetActive(false);
		}

		yield return new WaitForSeconds (5);
	
	}
}

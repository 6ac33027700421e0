/*
 * Keeps one object across scenes and starts the FB SDK. When signed in at init, it loads the app's
 * scores into FBFriendList, leaving out the player's own entry, and requests each friend's picture
 * into that friend's entry. SetScore posts a score only while signed in.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookManager : MonoBehaviour {

	public static FacebookManager Instance;

	// Friends' scores, highest first
	public List<cFBUser> FBFriendList = new List<cFBUser> ();

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (transform.gameObject);

		FB.Init (OnInitComplete);
	}

	public bool IsLoginned {
		get { return FB.IsLoggedIn; }
	}

	private void OnInitComplete () {
		if (FB.IsLoggedIn) {
			FB.API ("/app/scores?fields=score,user", HttpMethod.GET, OnScoresLoaded);
		}
	}

	private void OnScoresLoaded (IGraphResult _Result) {
		// The list is cleared before the error check, so a failed query leaves it empty.
		FBFriendList.Clear ();
		if (_Result.Error != null) {
			return;
		}

		foreach (object __Entry in (List<object>)_Result.ResultDictionary ["data"]) {
			Dictionary<string, object> __Score = (Dictionary<string, object>)__Entry;
			cFBUser __User = new cFBUser ();
			__User.ID = ((Dictionary<string, object>)__Score ["user"]) ["id"].ToString ();
			__User.Score = Convert.ToInt64 (__Score ["score"]);

			if (__User.ID != AccessToken.CurrentAccessToken.UserId) {
				FBFriendList.Add (__User);
				// The callback captures this entry, so the picture reaches the right friend even
				// after the list is sorted.
				FB.API ("/" + __User.ID + "/picture?type=square&width=128&height=128", HttpMethod.GET, _Picture => __User.ProfileImage = _Picture.Texture);
			}
		}

		// Descending order: scores 30, 120, 75 become 120, 75, 30.
		FBFriendList.Sort ((_A, _B) => _B.Score.CompareTo (_A.Score));
	}

	public void SetScore (long _Score) {
		if (FB.IsLoggedIn) {
			Dictionary<string, string> __FormData = new Dictionary<string, string> ();
			__FormData ["score"] = _Score.ToString ();
			FB.API ("/me/scores", HttpMethod.POST, null, __FormData);
		}
	}
}

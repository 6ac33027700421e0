// Stand-in for the Facebook SDK (Facebook.Unity): a sign-in service, not rebuilt. Nobody can sign in
// to Facebook here: FB.IsLoggedIn is false unless a test's own call signs in. Signed in, FB.API answers
// the scores query from the scores it holds (the player's as posted through it, and those a test's
// own call adds for friends) and a picture query with a blank 128x128 texture; signed out, it answers
// an error.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate ();

	public delegate void FacebookDelegate<T> (T _Result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST
	}

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string UserId { get; private set; }

		internal AccessToken (string _UserId) {
			UserId = _UserId;
		}
	}

	public static class FB
	{
		private static readonly Dictionary<string, long> m_Scores = new Dictionary<string, long> ();

		private class GraphResult : IGraphResult
		{
			public string Error { get; set; }
			public IDictionary<string, object> ResultDictionary { get; set; }
			public Texture2D Texture { get; set; }
		}

		public static bool IsLoggedIn {
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init (InitDelegate _OnInitComplete) {
			if (_OnInitComplete != null) {
				_OnInitComplete ();
			}
		}

		public static void API (string _Query, HttpMethod _Method, FacebookDelegate<IGraphResult> _Callback, IDictionary<string, string> _FormData = null) {
			GraphResult __Result = new GraphResult ();
			string __Path = _Query.Split ('?')[0];
			if (!IsLoggedIn) {
				__Result.Error = "not signed in";
			} else if (_Method == HttpMethod.GET && __Path == "/app/scores") {
				List<object> __Data = new List<object> ();
				foreach (KeyValuePair<string, long> __Score in m_Scores) {
					Dictionary<string, object> __User = new Dictionary<string, object> ();
					__User["id"] = __Score.Key;
					Dictionary<string, object> __Entry = new Dictionary<string, object> ();
					__Entry["score"] = __Score.Value;
					__Entry["user"] = __User;
					__Data.Add (__Entry);
				}
				__Result.ResultDictionary = new Dictionary<string, object> ();
				__Result.ResultDictionary["data"] = __Data;
			} else if (_Method == HttpMethod.GET && __Path.EndsWith ("/picture")) {
				__Result.Texture = new Texture2D (128, 128);
			} else if (_Method == HttpMethod.POST && __Path == "/me/scores" && _FormData != null && _FormData.ContainsKey ("score")) {
				m_Scores[AccessToken.CurrentAccessToken.UserId] = long.Parse (_FormData["score"]);
				__Result.ResultDictionary = new Dictionary<string, object> ();
				__Result.ResultDictionary["success"] = true;
			} else {
				__Result.Error = "unknown query " + _Query;
			}
			if (_Callback != null) {
				_Callback (__Result);
			}
		}

		public static void LogOut () {
			AccessToken.CurrentAccessToken = null;
		}

		// Only a test calls these: it signs in as a player whose scores start empty, and adds friends.
		public static void LogInForTest (string _UserId) {
			m_Scores.Clear ();
			AccessToken.CurrentAccessToken = new AccessToken (_UserId);
		}

		public static void AddFriendScoreForTest (string _UserId, long _Score) {
			m_Scores[_UserId] = _Score;
		}
	}
}

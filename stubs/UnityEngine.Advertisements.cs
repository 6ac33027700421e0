// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad service, not rebuilt. No ad is ever
// ready here unless a test's own call makes one ready; showing it uses it up and hands the
// result that test gave to the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		private static ShowResult? m_Ready;

		public static bool IsReady () {
			return m_Ready.HasValue;
		}

		public static void Show (string _PlacementId, ShowOptions _ShowOptions) {
			if (m_Ready.HasValue) {
				ShowResult __Result = m_Ready.Value;
				m_Ready = null;
				if (_ShowOptions != null && _ShowOptions.resultCallback != null) {
					_ShowOptions.resultCallback (__Result);
				}
			}
		}

		// Only a test calls this.
		public static void MakeReadyForTest (ShowResult _Result) {
			m_Ready = _Result;
		}
	}
}

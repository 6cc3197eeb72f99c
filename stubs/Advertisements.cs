// Stand-in for the rewarded video service (UnityEngine.Advertisements): no ad is fetched or shown.
// A video is ready and finishes unless a test sets Ready or Result.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		public static bool Ready = true;
		public static ShowResult Result = ShowResult.Finished;

		public static bool IsReady (string placementId) { return Ready; }

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("[Advertisement] video " + placementId + ": " + Result);
			showOptions.resultCallback?.Invoke (Result);
		}
	}
}

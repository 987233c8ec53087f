// Stand-in for the Unity Ads service: the viewer's answer is set by the example or a test; with none, no ad is ready.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult? answer;

		public static bool IsReady(string placementId) => answer != null;
		public static void Show(string placementId, ShowOptions options) => options.resultCallback(answer.Value);
	}
}

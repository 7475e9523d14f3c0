// Stand-in for Unity Ads: prints the video that it plays, and reports on the next frame that it
// was watched to the end.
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
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Unity Ads: video " + placementId + " played");
			Engine.NextFrame (() => options.resultCallback (ShowResult.Finished));
		}
	}
}

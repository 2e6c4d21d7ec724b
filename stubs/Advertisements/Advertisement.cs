// Stand-in for the Unity Ads service (UnityEngine.Advertisements): an ad is ready as the host sets
// (default ready), and a shown ad ends one frame later with the result the host sets (default Finished).
// Nothing is shown or fetched.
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
		/// <summary>Called with the result when the ad ends.</summary>
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// Host settings
		public static ShowResult HostResult = ShowResult.Finished;
		public static bool HostReady = true;

		/// <summary>True from Show until the ad ends.</summary>
		public static bool isShowing { get; private set; }

		static Advertisement()
		{
			HostLoop.OnReset += () =>
			{
				HostResult = ShowResult.Finished;
				HostReady = true;
				isShowing = false;
			};
		}

		public static bool IsReady(string placementId)
		{
			return HostReady;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			isShowing = true;
			HostLoop.Later(() =>
			{
				isShowing = false;
				if (options != null && options.resultCallback != null)
					options.resultCallback(HostResult);
			});
		}
	}
}

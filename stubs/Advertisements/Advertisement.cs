// Stand-in for the Unity Ads service (UnityEngine.Advertisements): an ad is ready or not, and a
// shown ad ends one frame later with the result, both as the host sets (default: ready, Finished).
// Nothing is shown or fetched.
using System;
using System.Collections.Generic;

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
		public static bool HostReady = true;
		public static ShowResult HostResult = ShowResult.Finished;

		/// <summary>Placements shown, in order (null is the default placement).</summary>
		public static readonly List<string> Shown = new List<string>();

		/// <summary>True from Show until the ad ends.</summary>
		public static bool isShowing { get; private set; }

		static Advertisement()
		{
			HostLoop.OnReset += () =>
			{
				HostReady = true;
				HostResult = ShowResult.Finished;
				Shown.Clear();
				isShowing = false;
			};
		}

		public static bool IsReady(string placementId)
		{
			return HostReady;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Shown.Add(placementId);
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

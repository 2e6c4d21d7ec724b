// Stand-in for the Daily Rewards package (TimedRewardsInterface): a reward that can be claimed
// once every 24 hours, the last claim's date kept in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

public class TimedRewardsInterface : MonoBehaviour
{
	/// <summary>PlayerPrefs key of the last claim, ticks of the simulated date as text.</summary>
	public const string prefsKey = "TimedRewards_LastClaim";

	/// <summary>Time is simulated: the date is a fixed start plus Time.realtimeSinceStartup.</summary>
	static readonly DateTime start = new DateTime(2017, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	static DateTime Now { get { return start.AddSeconds(Time.realtimeSinceStartup); } }

	/// <summary>True when no claim is stored for the last 24 hours (of simulated time).</summary>
	public bool canClaim
	{
		get
		{
			long last;
			if (!long.TryParse(PlayerPrefs.GetString(prefsKey, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out last))
				return true;
			return Now.Ticks - last >= TimeSpan.FromHours(24).Ticks;
		}
	}

	/// <summary>Stores a claim now (what the reward button of the scene calls).</summary>
	public void Claim()
	{
		PlayerPrefs.SetString(prefsKey, Now.Ticks.ToString(CultureInfo.InvariantCulture));
	}
}

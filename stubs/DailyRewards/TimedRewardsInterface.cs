// Stand-in for the Daily Rewards package (TimedRewardsInterface): a reward that can be claimed
// once every 24 hours, the last claim's date kept in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

public class TimedRewardsInterface : MonoBehaviour
{
	/// <summary>PlayerPrefs key of the last claim, UTC ticks as text.</summary>
	public const string prefsKey = "TimedRewards_LastClaim";

	/// <summary>
	/// True when no claim is stored for the last 24 hours. The engine keeps no calendar, so this
	/// one stamp uses the real date (DateTime.UtcNow).
	/// </summary>
	public bool canClaim
	{
		get
		{
			long last;
			if (!long.TryParse(PlayerPrefs.GetString(prefsKey, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out last))
				return true;
			return DateTime.UtcNow.Ticks - last >= TimeSpan.FromHours(24).Ticks;
		}
	}

	/// <summary>Stores a claim now (what the reward button of the scene calls).</summary>
	public void Claim()
	{
		PlayerPrefs.SetString(prefsKey, DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture));
	}
}

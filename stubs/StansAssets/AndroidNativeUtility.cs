// Stand-in for Stan's Assets' AndroidNativeUtility (network info of the phone): reports, one frame
// after LoadNetworkInfo, the network the host sets. It only reports strings; nothing is contacted.
using System;
using UnityEngine;

public class AndroidNativeUtility : SA_Singleton<AndroidNativeUtility>
{
	/// <summary>Raised one frame after LoadNetworkInfo with HostNetworkInfo.</summary>
	public static event Action<AN_NetworkInfo> ActionNetworkInfoLoaded;

	/// <summary>Host setting: the network the phone reports (IpAddress "0.0.0.0" means none).</summary>
	public AN_NetworkInfo HostNetworkInfo = new AN_NetworkInfo();

	static AndroidNativeUtility()
	{
		HostLoop.OnReset += () => ActionNetworkInfoLoaded = null;
	}

	public void LoadNetworkInfo()
	{
		HostLoop.Later(() =>
		{
			if (ActionNetworkInfoLoaded != null)
				ActionNetworkInfoLoaded(HostNetworkInfo);
		});
	}
}

/// <summary>The phone's Wi-Fi connection as the utility reports it.</summary>
public class AN_NetworkInfo
{
	public string IpAddress = "127.0.0.1";
	public string SubnetMask = "255.0.0.0";
	public string MacAddress = "00:00:00:00:00:00";
	public string SSID = "";
	public string BSSID = "";
	public int LinkSpeed;
	public int NetworkId;
}

// Stand-in for UnityEngine.Ping: a real ICMP echo to the address it is given (one synchronous
// try with a short timeout), and nothing else on the network.
using System;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public sealed class Ping : IDisposable
	{
		readonly int roundTrip = -1;

		/// Sends one echo request now (500 ms timeout).
		public Ping(string address)
		{
			try
			{
				using (System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping())
				{
					PingReply reply = p.Send(address, 500);
					if (reply.Status == IPStatus.Success) roundTrip = (int)reply.RoundtripTime;
				}
			}
			catch (Exception) { roundTrip = -1; }
		}

		/// True once an answer came back.
		public bool isDone { get { return roundTrip >= 0; } }
		public void Dispose() { }
	}
}

// Stand-in for the FLEXnet-style licensing client that the dictionary engine (EuroglotLib) talks
// to: licence checkout, trial activation, the licence server check, orders, host ids and
// concurrent users. The real service cannot be had here, so this one refuses everything: checkout
// yields no entries, the trial is refused, the server has no new licences, orders are delivered
// but grant nothing, and it is not configured for concurrent use. Nothing (no key, setting, date or call)
// makes it grant a licence. Only the host ids are real: they are computed from this machine.

#region using

using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace LanveLio.Euroglot.Licensing
{
	/// <summary>
	/// One licence as the service hands it out: a feature name (ending in "_T" for a trial), its
	/// expiry date and whether it is bound to this machine.
	/// </summary>
	public class LicenseEntry
	{
		public string Feature;
		public DateTime Expires;
		public bool IsTrial;
		public bool HostBound;
	}

	/// <summary>
	/// The licensing client. Every request is refused.
	/// </summary>
	public class LicensingService
	{
		public LicensingService(string productVersion)
		{
		}

		/// <summary>
		/// Checks out every licence this machine holds: there are none.
		/// </summary>
		public List<LicenseEntry> Checkout()
		{
			return new List<LicenseEntry>();
		}

		/// <summary>
		/// The licences the licence store offers for checkout: there are none.
		/// </summary>
		public List<LicenseEntry> Available()
		{
			return new List<LicenseEntry>();
		}

		/// <summary>
		/// Asks for a trial licence: refused.
		/// </summary>
		public bool ActivateTrial()
		{
			return false;
		}

		/// <summary>
		/// Asks the licence server for new licences for these hosts: none are found.
		/// </summary>
		public bool CheckServer(string[] hostIds)
		{
			return false;
		}

		/// <summary>
		/// Sends order numbers to the licence server: they are delivered (true when there are any),
		/// but the server grants no licence for them, so the next server check finds none.
		/// </summary>
		public bool AddOrders(List<string> orderNumbers)
		{
			return orderNumbers != null && orderNumbers.Count > 0;
		}

		/// <summary>
		/// Returns the checked-out licences.
		/// </summary>
		public void CheckIn()
		{
		}

		public bool ConcurrentUse
		{
			get { return false; }
		}

		public int MaxUsers
		{
			get { return 0; }
		}

		public int CurrentUsers
		{
			get { return 0; }
		}

		/// <summary>
		/// The ids that identify this machine to the licence server: the hardware addresses of its
		/// network adapters, or, without any, a hash of the machine name.
		/// </summary>
		public string[] HostIds()
		{
			List<string> ids = new List<string>();
			try
			{
				foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					{
						continue;
					}
					string address = adapter.GetPhysicalAddress().ToString();
					if (address.Length > 0 && address.Trim('0').Length > 0 && !ids.Contains(address))
					{
						ids.Add(address);
					}
				}
			}
			catch (NetworkInformationException)
			{
			}
			if (ids.Count == 0)
			{
				using (SHA1 sha = SHA1.Create())
				{
					byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
					ids.Add(BitConverter.ToString(hash, 0, 6).Replace("-", ""));
				}
			}
			return ids.ToArray();
		}
	}
}

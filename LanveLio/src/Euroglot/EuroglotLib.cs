#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using LanveLio.Euroglot.Licensing;
using LanveLio.Euroglot.Types;

#endregion

namespace LanveLio.Euroglot
{
	/// <summary>
	/// The dictionary engine: the handshake, the UI text table, the languages and the licence
	/// logic over the licensing service. The dictionary itself is in EuroglotLibData.cs and the
	/// lookups and views in EuroglotLibLookup.cs. Every public method takes the same reentrant
	/// lock that Lock and Unlock hold, so a worker holding Lock keeps other threads out.
	/// </summary>
	public partial class EuroglotLib : IDisposable
	{
		#region Fields

		private const string RESOURCE_FILE = "Euroglot.rsc";
		private const string ERROR_TEXT = "<ERROR>";
		private const string MAIN_PLATFORM_PRODUCT = "Professional";

		private static readonly object challengeSync = new object();
		private static readonly Random random = new Random();
		private static int challenge;

		private readonly object sync = new object();
		private bool disposed;

		private Dictionary<string, string[]> resources;
		private int screenLanguage = 1;
		private int sourceLanguage = 1;
		private int targetLanguage = 0;

		private LicensingService licensing;
		private List<LicenseEntry> entries = new List<LicenseEntry>();
		private string startupTime;

		#endregion

		#region Handshake and lifetime

		/// <summary>
		/// A fresh non-zero challenge; the constructor accepts only its response.
		/// </summary>
		public static int Challenge()
		{
			lock (challengeSync)
			{
				challenge = random.Next(1, int.MaxValue);
				return challenge;
			}
		}

		/// <summary>
		/// Refuses to start unless the response answers the last challenge. A challenge is used
		/// once.
		/// </summary>
		public EuroglotLib(int response, string productVersion)
		{
			lock (challengeSync)
			{
				bool accepted = ChallengeResponse.Check(challenge, response);
				challenge = 0;
				if (!accepted)
				{
					throw new RegistrationInitException("the library refused the handshake.");
				}
			}
			licensing = new LicensingService(productVersion);
		}

		public void Dispose()
		{
			lock (sync)
			{
				if (disposed)
				{
					return;
				}
				licensing.CheckIn();
				entries.Clear();
				disposed = true;
			}
		}

		public void Lock()
		{
			Monitor.Enter(sync);
		}

		public void Unlock()
		{
			Monitor.Exit(sync);
		}

		#endregion

		#region Languages and resources

		public int N_Languages
		{
			get { return LANGUAGE_CODES.Length; }
		}

		/// <summary>
		/// The language of the UI texts, the morphology variant names and the attributes.
		/// </summary>
		public int ScreenLanguage
		{
			set
			{
				lock (sync)
				{
					if (value >= 0 && value < N_Languages)
					{
						screenLanguage = value;
					}
				}
			}
		}

		public int SourceLanguage
		{
			get { lock (sync) { return sourceLanguage; } }
			set { lock (sync) { sourceLanguage = value; } }
		}

		public int TargetLanguage
		{
			get { lock (sync) { return targetLanguage; } }
			set { lock (sync) { targetLanguage = value; } }
		}

		/// <summary>
		/// Reads the UI text table from dir (which ends in a separator). Without the file every
		/// label gives "&lt;ERROR&gt;".
		/// </summary>
		public void LoadResource(string dir)
		{
			lock (sync)
			{
				resources = null;
				string path = Path.Combine(dir.TrimEnd('\\', '/'), RESOURCE_FILE);
				if (!File.Exists(path))
				{
					return;
				}
				Dictionary<string, string[]> table = new Dictionary<string, string[]>();
				foreach (string[] fields in ReadRecords(path))
				{
					if (fields.Length != N_Languages + 1)
					{
						continue;
					}
					string[] texts = new string[N_Languages];
					Array.Copy(fields, 1, texts, 0, N_Languages);
					table[fields[0]] = texts;
				}
				resources = table;
			}
		}

		/// <summary>
		/// The text of label in the screen language; exactly "&lt;ERROR&gt;" when the label or the
		/// table is missing.
		/// </summary>
		public string GetResource(string label)
		{
			lock (sync)
			{
				string[] texts;
				if (resources == null || label == null || !resources.TryGetValue(label, out texts))
				{
					return ERROR_TEXT;
				}
				return texts[screenLanguage];
			}
		}

		/// <summary>
		/// Uses lang if it is available, else another available language, preferring one that
		/// differs from the target.
		/// </summary>
		public void SetSafeSourceLanguage(int lang)
		{
			lock (sync)
			{
				sourceLanguage = SafeLanguage(lang, targetLanguage);
			}
		}

		public void SetSafeTargetLanguage(int lang)
		{
			lock (sync)
			{
				targetLanguage = SafeLanguage(lang, sourceLanguage);
			}
		}

		private int SafeLanguage(int lang, int otherSide)
		{
			if (IsLangAvailable(lang))
			{
				return lang;
			}
			int fallback = -1;
			for (int i = 0; i < N_Languages; i++)
			{
				if (!IsLangAvailable(i))
				{
					continue;
				}
				if (i != otherSide)
				{
					return i;
				}
				fallback = i;
			}
			if (fallback == -1)
			{
				throw new NoLanguagesException();
			}
			return fallback;
		}

		/// <summary>
		/// The dictionary holds the language and a licence covers it.
		/// </summary>
		public bool IsLangAvailable(int lang)
		{
			lock (sync)
			{
				return HoldsLanguage(lang) && RegCanUse(RegistrationPart.Language, lang);
			}
		}

		public bool IsAnyLanguageAvailable()
		{
			lock (sync)
			{
				for (int i = 0; i < N_Languages; i++)
				{
					if (IsLangAvailable(i))
					{
						return true;
					}
				}
				return false;
			}
		}

		#endregion

		#region Licences

		/// <summary>
		/// True only when an active licence entry covers the part: its feature (without the trial
		/// suffix "_T") is "All", the part's name, or the part's name and the index, as in
		/// "Language_3" or "Supplement_0".
		/// </summary>
		public bool RegCanUse(RegistrationPart part, int index = 0)
		{
			lock (sync)
			{
				foreach (LicenseEntry entry in ActiveEntries())
				{
					string feature = FeatureName(entry);
					if (feature == "All" || feature == part.ToString() ||
						feature == part.ToString() + "_" + index)
					{
						return true;
					}
				}
				return false;
			}
		}

		public int GetNrOfRegEntries()
		{
			lock (sync)
			{
				return ActiveEntries().Count;
			}
		}

		/// <summary>
		/// Days left until the first active entry expires; 0 without active entries.
		/// </summary>
		public int RegCodeExpires()
		{
			lock (sync)
			{
				List<LicenseEntry> active = ActiveEntries();
				if (active.Count == 0)
				{
					return 0;
				}
				int days = int.MaxValue;
				foreach (LicenseEntry entry in active)
				{
					days = Math.Min(days, DaysLeft(entry));
				}
				return days;
			}
		}

		public List<FlexNetCode> GetActiveCodes()
		{
			lock (sync)
			{
				return ToCodes(ActiveEntries());
			}
		}

		public List<FlexNetCode> GetAvailableCodes()
		{
			lock (sync)
			{
				return ToCodes(licensing.Available());
			}
		}

		public void ClearEntries()
		{
			lock (sync)
			{
				entries.Clear();
			}
		}

		public void CheckoutAllLicenses()
		{
			lock (sync)
			{
				entries = licensing.Checkout();
			}
		}

		public void ActivateTrialLicense()
		{
			lock (sync)
			{
				if (licensing.ActivateTrial())
				{
					entries = licensing.Checkout();
				}
			}
		}

		/// <summary>
		/// Asks the licence server for new licences; false when there are none or the server
		/// cannot be reached.
		/// </summary>
		public bool CheckLicensesOnServer()
		{
			lock (sync)
			{
				try
				{
					return licensing.CheckServer(licensing.HostIds());
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		public void ReloadLicenses()
		{
			lock (sync)
			{
				entries = licensing.Checkout();
			}
		}

		public bool AddOrders(List<string> orders)
		{
			lock (sync)
			{
				return licensing.AddOrders(orders);
			}
		}

		public bool ConfiguredForConcurrentUse()
		{
			lock (sync)
			{
				return licensing.ConcurrentUse;
			}
		}

		public int GetNrOfUsers()
		{
			lock (sync)
			{
				return licensing.MaxUsers;
			}
		}

		public int GetNrOfCurrentUsers()
		{
			lock (sync)
			{
				return licensing.CurrentUsers;
			}
		}

		public string GetMainPlatformProduct()
		{
			return MAIN_PLATFORM_PRODUCT;
		}

		public string[] GetHostIDs()
		{
			lock (sync)
			{
				return licensing.HostIds();
			}
		}

		/// <summary>
		/// The feature names of the active entries, separated by commas.
		/// </summary>
		public string GetFeatures()
		{
			lock (sync)
			{
				StringBuilder features = new StringBuilder();
				foreach (LicenseEntry entry in ActiveEntries())
				{
					if (features.Length > 0)
					{
						features.Append(',');
					}
					features.Append(entry.Feature);
				}
				return features.ToString();
			}
		}

		/// <summary>
		/// Returns the licences to the service; calling it again does nothing more.
		/// </summary>
		public void Unregister()
		{
			lock (sync)
			{
				licensing.CheckIn();
				entries.Clear();
			}
		}

		/// <summary>
		/// The startup time token is kept as given, never read.
		/// </summary>
		public void SetStartupTime(string time)
		{
			lock (sync)
			{
				startupTime = time;
			}
		}

		public string GetStartupTime()
		{
			lock (sync)
			{
				return startupTime;
			}
		}

		private List<LicenseEntry> ActiveEntries()
		{
			List<LicenseEntry> active = new List<LicenseEntry>();
			foreach (LicenseEntry entry in entries)
			{
				if (DaysLeft(entry) >= 0)
				{
					active.Add(entry);
				}
			}
			return active;
		}

		private static int DaysLeft(LicenseEntry entry)
		{
			return (entry.Expires.Date - DateTime.Today).Days;
		}

		private static string FeatureName(LicenseEntry entry)
		{
			string feature = entry.Feature ?? "";
			if (feature.EndsWith("_T"))
			{
				feature = feature.Substring(0, feature.Length - 2);
			}
			return feature;
		}

		private static List<FlexNetCode> ToCodes(List<LicenseEntry> list)
		{
			List<FlexNetCode> codes = new List<FlexNetCode>();
			foreach (LicenseEntry entry in list)
			{
				FlexNetCode code = new FlexNetCode();
				code.FeatureText = entry.Feature;
				code.ExpireDate = entry.Expires.ToShortDateString();
				code.Binds = entry.HostBound;
				code.IsTrial = entry.IsTrial;
				code.ExpireDays = (uint)Math.Max(0, DaysLeft(entry));
				codes.Add(code);
			}
			return codes;
		}

		#endregion
	}
}
